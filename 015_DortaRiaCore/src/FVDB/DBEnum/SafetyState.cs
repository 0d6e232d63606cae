namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// Byte: egal 0, mussEnter 1.
    /// </summary>
    public enum SafetyState : byte
    {
        egal = 0,
        mussEnter = 1,
        // Names the code also uses for these values.
        darfNichtVerwendetWerden = 2,
    }
}
