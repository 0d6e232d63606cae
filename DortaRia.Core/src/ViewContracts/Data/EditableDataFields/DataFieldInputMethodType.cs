namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// The input method action offered on a field's keyboard.
    /// </summary>
    public enum DataFieldInputMethodType
    {
        Unspecified,
        Done,
        Previous,
        Next,
        Go,
        Search,
        // The name the keyboard action converter uses.
        None = Unspecified
    }
}
