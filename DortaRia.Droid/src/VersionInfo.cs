public class VersionInfo
{
    /// <summary>
    /// Set by hand with each release, so it must be updated along with the build version.
    /// </summary>
    public const string Version = "2025.02.00.17336";   //No other way to reference Properties version var which is an automatic value
    public const string Branch = "master";
} 
