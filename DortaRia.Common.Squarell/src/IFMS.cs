namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// Common type of the records the readers build from one Squarell line (FMS1 to FMS4, VersionFMS).
    /// </summary>
    public interface IFMS
    {
    }
}
