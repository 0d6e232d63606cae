namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// noStorno is 0, the default.
    /// </summary>
    public enum VerkaufStornoKZ : byte
    {
        noStorno = 0,
        Storno = 1,
        // Names the code also uses for these values.
        old = 2,
    }
}
