/*
 * Checks that a company's configuration file reaches a device through MobileDevicePortalClient,
 * and that the device can read it. Each test gets a new folder filled by
 * CompanyServerFolder.Prepare, a PortalServerStandIn serving that folder, and a client connected
 * to its URL. Dispose stops the server before deleting the folder, so no file is still held open.
 * The success case writes the returned bytes to disk and loads them with
 * Config.LoadFileAndReturnSettings and Config.Password, the same loader and password the device
 * uses. The refusal cases check only the state and that no data came back.
 */
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Shared.Server.MobileDevicePortalWebService.Client;
using MobileDevicePortal;
using PortalServer;
using Xunit;

namespace DortaRia.Tests.AppStart;

/// <summary>A new device asks the company's portal (the stand-in over the data set) for its PPCC configuration.</summary>
public class PortalTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temporary folder, because xUnit creates the class once per
    /// test, so tests never share server files.
    /// </summary>
    private readonly string _server = Directory.CreateTempSubdirectory("portal-").FullName;
    private readonly PortalServerStandIn _portal;
    private readonly MobileDevicePortalClient _client;

    public PortalTests()
    {
        CompanyServerFolder.Prepare(_server);
        // Port 0 lets the system pick a free port, so the client must connect through BaseUrl,
        // which carries the port that was actually bound.
        _portal = PortalServerStandIn.Start(_server, 0);
        _client = MobileDevicePortalClient.ConnectToService(_portal.BaseUrl);
    }

    public void Dispose()
    {
        _portal.Dispose();
        // The recursive delete comes after the server is disposed, so the server no longer holds
        // files in the folder.
        Directory.Delete(_server, true);
    }

    [Fact]
    public void CompanyConfigurationReachesTheDeviceAsThePpccReadsIt()
    {
        var response = _client.RequestConfigurationFile("HarbourFuels", "fuel2025", Config.ConfigFileName);

        Assert.Equal(ConfigurationFileResponseState.Success, response.State);
        // The received file is written into the server folder, so Dispose removes it with
        // everything else.
        var file = Path.Combine(_server, "received.cfg.dll");
        File.WriteAllBytes(file, response.Data);
        var settings = Config.LoadFileAndReturnSettings<Settings>(file, Config.Password);
        Assert.True(settings.FTP.FTPServer.Valid);
        Assert.Equal("127.0.0.1", settings.FTP.FTPServer.Server);
        // The company file carries no device id yet; a real id is only assigned once a vehicle is
        // chosen on the device.
        Assert.Equal(0, settings.Device.DeviceId);
    }

    /// <summary>
    /// Each row gets one field wrong and the other right: the first has an older password, the
    /// second a company name one letter short. This shows that each error state is reported on its
    /// own.
    /// </summary>
    [Theory]
    [InlineData("HarbourFuels", "fuel2024", ConfigurationFileResponseState.ErrorWrongCompanyPassword)]
    [InlineData("HarbourFuel", "fuel2025", ConfigurationFileResponseState.ErrorUnknownCompanyName)]
    public void WrongCompanyOrPasswordIsRefused(string company, string password, ConfigurationFileResponseState expected)
    {
        var response = _client.RequestConfigurationFile(company, password, Config.ConfigFileName);

        Assert.Equal(expected, response.State);
        Assert.Null(response.Data);
    }
}
