namespace DortaRia.Core.Work.Osr
{
    /// <summary>Setting OsrUseMultiCustomer: whether an OSR stop delivers to several customers (child orders).</summary>
    public enum OSRUseMultiCustomerType
    {
        disabled = 0,
        enabled = 1,
    }
}
