/// <summary>
/// Holds the build version and branch as compile-time constant strings.
/// </summary>
public class VersionInfo
{
    public const string Version = "2025.02.00.17336";
    public const string Branch = "master";
}
