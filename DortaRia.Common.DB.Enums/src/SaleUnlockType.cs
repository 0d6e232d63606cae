namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// All is ten, leaving room for further payment kinds below it.
    /// </summary>
    public enum SaleUnlockType : int
    {
        NotValid = 0,
        Cash = 1,
        Delivery = 2,
        Invoice = 3,
        Directdebit = 4,
        EcCard = 5,
        All = 10,
        // The name the unlock dialog returns when nothing was unlocked.
        None = NotValid
    };
}
