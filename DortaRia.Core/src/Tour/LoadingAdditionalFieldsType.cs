namespace DortaRia.Core.Tour
{
    /// <summary>
    /// Grouping of extra loading fields.
    /// </summary>
    public enum LoadingAdditionalFieldsType
    {
        PerProduct, //LAF1
        PerCompartment, //LAF2
        All //LAFX
    }
}
