namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// Kind of icon on a data field; NoIcon means none is shown.
    /// </summary>
    public enum DataFieldIconType
    {
        NoIcon,
        Unloading,
        Loading,
        Empties,
        // Name the code also uses: no icon.
        Empty = NoIcon,
    }
}
