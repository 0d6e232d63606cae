namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// Session and Tour can be combined as bits.
    /// </summary>
    [Flags]
    public enum HyperDocsSalesProtocolMode
    {
        None = 0,
        Session = 1, // for every Session form per account 
        Tour = 2 // for every Tour, form per account 
    }
}
