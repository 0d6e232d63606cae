namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum DriverRoles
    {
        None = 0,
        Supervisor = 1,
        // Names the code also uses for these values.
        Fahrer = None,
    }
}
