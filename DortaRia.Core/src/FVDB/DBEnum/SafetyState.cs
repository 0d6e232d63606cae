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
        // A bad answer to an optional check shows yellow, to a required one red.
        Yellow = egal,
    }
}
