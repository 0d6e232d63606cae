namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Activity time entries at a customer, one timer running at a time.
    /// </summary>
    public interface ICustomerTimeLogViewModel : IViewModel
    {
    }
}
