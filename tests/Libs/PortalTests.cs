/*
 * Checks MdPortal against a throwaway folder tree. The files folder holds one subfolder per
 * company, each with a password file and the files it serves. The backups folder holds one
 * subfolder per device. The constructor builds one company with a password and a three-byte file,
 * plus one company without a password file; Dispose deletes the whole root. Configuration requests
 * are checked against their ConfigurationFileResponseState, and PPCC backups are checked to be
 * stored per device and consumed when read back.
 */
using MobileDevicePortal;
using Xunit;

namespace DortaRia.Tests.Libs;

/// <summary>Part 004: the portal's company file requests and PPCC backups over a temp folder.</summary>
public class PortalTests : IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory("portal-").FullName;
    private readonly string _files;
    private readonly string _backups;

    public PortalTests()
    {
        _files = Path.Combine(_root, "files");
        _backups = Path.Combine(_root, "backups");
        Directory.CreateDirectory(Path.Combine(_files, "Acme"));
        // This company folder gets no password file, so its requests are expected to end in
        // ErrorCompanyDataInvalid.
        Directory.CreateDirectory(Path.Combine(_files, "NoPassword"));
        Directory.CreateDirectory(_backups);
        // The password file uses the name MdPortal.PasswordFileName and holds the plain password
        // the requests must match.
        File.WriteAllText(Path.Combine(_files, "Acme", MdPortal.PasswordFileName), "secret");
        File.WriteAllBytes(Path.Combine(_files, "Acme", "company.cfg"), new byte[] { 1, 2, 3 });
    }

    public void Dispose() => Directory.Delete(_root, true);

    [Fact]
    public void Company_file_is_served_for_the_right_password()
    {
        var portal = new MdPortal(_files, _backups);
        Assert.StartsWith("Welcome!", portal.Ping());

        var response = portal.RequestConfigurationFile("Acme", "secret", "company.cfg");
        Assert.Equal(ConfigurationFileResponseState.Success, response.State);
        Assert.Equal(new byte[] { 1, 2, 3 }, response.Data);

        // A files folder given relative to the working folder serves the same file.
        var relative = new MdPortal(Path.GetRelativePath(Environment.CurrentDirectory, _files), _backups);
        Assert.Equal(ConfigurationFileResponseState.Success, relative.RequestConfigurationFile("Acme", "secret", "company.cfg").State);
    }

    /// <summary>
    /// Every failure sets its State and leaves Data null. The last row climbs out of the company
    /// folder and back into it; the request still fails, so a file name containing path parts is
    /// refused even when it resolves to an existing file.
    /// </summary>
    [Theory]
    [InlineData("Unknown", "secret", "company.cfg", ConfigurationFileResponseState.ErrorUnknownCompanyName)]
    [InlineData("NoPassword", "", "company.cfg", ConfigurationFileResponseState.ErrorCompanyDataInvalid)]
    [InlineData("Acme", "wrong", "company.cfg", ConfigurationFileResponseState.ErrorWrongCompanyPassword)]
    [InlineData("Acme", "secret", "missing.cfg", ConfigurationFileResponseState.ErrorFileDoesntExist)]
    [InlineData("Acme", "secret", "../Acme/company.cfg", ConfigurationFileResponseState.ErrorFileDoesntExist)]
    public void Company_file_requests_fail_with_their_state(string company, string password, string file, ConfigurationFileResponseState state)
    {
        var response = new MdPortal(_files, _backups).RequestConfigurationFile(company, password, file);
        Assert.Equal(state, response.State);
        Assert.Null(response.Data);
    }

    [Fact]
    public void Ppcc_backup_is_restored_once()
    {
        var portal = new MdPortal(_files, _backups);
        var info = new BackupPpccInfo { MobileDeviceIdentifier = "dev-1", CompanyName = "Acme.GmbH", PpccConfig = new byte[] { 9, 8 } };
        Assert.True(portal.BackupPpccConfiguration(info).Success);
        // The backup is stored as backups/<device id>/ConfigFileName.
        Assert.True(File.Exists(Path.Combine(_backups, "dev-1", MdPortal.ConfigFileName)));

        // The restored info carries the company name and config bytes given to the backup.
        var restored = portal.GetPpccConfigurationFromBackup("dev-1");
        Assert.True(restored.Success);
        Assert.Equal("Acme.GmbH", restored.BackupPpccInfo.CompanyName);
        Assert.Equal(new byte[] { 9, 8 }, restored.BackupPpccInfo.PpccConfig);
        // Reading the backup removes the device folder, so a second read reports "No backup
        // found".
        Assert.False(Directory.Exists(Path.Combine(_backups, "dev-1")));

        var again = portal.GetPpccConfigurationFromBackup("dev-1");
        Assert.False(again.Success);
        Assert.Contains("No backup found", again.Error);
    }

    [Fact]
    public void Ppcc_backup_refuses_paths_outside_its_folder_and_incomplete_backups()
    {
        var portal = new MdPortal(_files, _backups);
        // "../x" would lead outside the backups folder. The backup is refused with a fixed
        // message, and a restore for the same id returns null rather than a failed response.
        var escape = portal.BackupPpccConfiguration(new BackupPpccInfo { MobileDeviceIdentifier = "../x", CompanyName = "Acme", PpccConfig = new byte[1] });
        Assert.False(escape.Success);
        Assert.Equal("Invalid device identifier or company name", escape.Error);
        Assert.Null(portal.GetPpccConfigurationFromBackup("../x"));

        Directory.CreateDirectory(Path.Combine(_backups, "dev-2"));
        // This device folder holds only an empty file named after a company and no config file,
        // which counts as an incomplete backup.
        File.WriteAllText(Path.Combine(_backups, "dev-2", "Acme"), "");
        var incomplete = portal.GetPpccConfigurationFromBackup("dev-2");
        Assert.False(incomplete.Success);
        Assert.Contains("Valid backup not found", incomplete.Error);
    }
}
