/*
 * Drives the whole start of the Android app on the simulated device. DeviceProgram.Boot loads the
 * built app from its manifest and assembly, and the test then finds views by id, types into them
 * and taps them through AppHost, as a user would. The constructor prepares a server folder, starts
 * PortalServerStandIn and publishes the folder through the process-wide DORTARIA_SERVER
 * environment variable. Dispose resets AppHost and the MvvmCross setup singleton, stops the server
 * and clears the variable, so the next test in the PPCC collection starts clean. Every wait polls
 * with a 60 second limit and fails with a dump of the current screen.
 */
using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using Android.Widget;
using DeviceProgram = AndroidDevice.Device;
using Dortaria.TextMessage;
using DortaRia.Core.Utils.Helper;
using DortaRia.Droid.Views;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using MvvmCross.Platforms.Android.Core;
using PortalServer;
using Xunit;

namespace DortaRia.Tests.AppStart;

/// <summary>
/// The program's start on the device: the device boots the app (017) from its manifest with the company's portal
/// and server stand-ins, and a new user sets the device up.
/// </summary>
[Collection("PPCC")]
public sealed class StartPathTests : IDisposable
{
    /// <summary>
    /// This is the upper bound for every wait; SpinUntil returns as soon as its condition holds, so
    /// a passing step is not held up by it.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
    private readonly string _folder = Directory.CreateTempSubdirectory("app-start-").FullName;
    private readonly PortalServerStandIn _portal;

    public StartPathTests()
    {
        var server = Path.Combine(_folder, "server");
        CompanyServerFolder.Prepare(server);
        _portal = PortalServerStandIn.Start(server, 0);
        // The variable is process-wide, so it is set only after the portal runs and is cleared in
        // Dispose. Tests in the same xUnit collection run one after another, so no other test sees
        // it meanwhile.
        Environment.SetEnvironmentVariable("DORTARIA_SERVER", server);
    }

    public void Dispose()
    {
        AppHost.Reset();
        MvxAndroidSetupSingleton.ClearSingleton();
        _portal.Dispose();
        Environment.SetEnvironmentVariable("DORTARIA_SERVER", null);
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// CallerFilePath fills source with this file's path, tests/AppStart. Two folders up, the app's
    /// bin folder is combined with the configuration name taken from this test's own output folder.
    /// For example, a test running from bin/Debug/net10.0 looks in
    /// DortaRia.Droid.Application/bin/Debug/net10.0.
    /// </summary>
    private static string AppFolder([CallerFilePath] string source = "") =>
        Path.Combine(Path.GetDirectoryName(source)!, "..", "..", "DortaRia.Droid.Application", "bin",
            new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net10.0");

    /// <summary>
    /// Polls until a view with this id exists and, when text is given, is a TextView showing
    /// exactly that text. The lambda assigns the view on each poll, so the matching view is
    /// returned. On timeout, the message includes DeviceProgram.Screen(), showing what was on
    /// screen instead.
    /// </summary>
    private static T Shown<T>(string id, string text = null) where T : Android.Views.View
    {
        T view = null;
        Assert.True(SpinWait.SpinUntil(() => (view = DeviceProgram.Find(id) as T) != null && (text == null || (view as TextView)?.Text == text), Wait),
            $"{id} {text} is not shown:\n{DeviceProgram.Screen()}");
        return view;
    }

    /// <summary>
    /// Waits until the field is shown before typing; AppHost.Type reports success as a bool, which
    /// is asserted.
    /// </summary>
    private static void Type(string id, string text) => Assert.True(AppHost.Type(Shown<TextView>(id), text));

    /// <summary>
    /// This is the general wait for a state that Shown cannot express, such as a row count or a
    /// view model value.
    /// </summary>
    private static void Until(Func<bool> shown, string what) => Assert.True(SpinWait.SpinUntil(shown, Wait), $"{what}:\n{DeviceProgram.Screen()}");

    [Fact]
    public void A_new_user_sets_the_device_up_logs_in_and_sees_the_tour_of_the_vehicle()
    {
        // The device data goes under the test folder, so Dispose deletes it along with the server
        // folder.
        DeviceProgram.Boot(Path.Combine(AppFolder(), "AndroidManifest.xml"), Path.Combine(AppFolder(), "DortaRia.Droid.Application.dll"),
            Path.Combine(_folder, "device"));
        Assert.True(AppHost.Tap(Shown<ImageButton>("btnPortal")));
        Type("etPortalUri", _portal.BaseUrl);
        Type("etCompanyName", "HarbourFuels");
        Assert.True(AppHost.Tap(Shown<Button>("btnOk")));
        // OK is tapped before any password is typed, so the password field shows its error icon.
        Shown<ImageView>("ivCompanyPasswordError");
        Type("etCompanyPassword", "fuel2024");

        Assert.True(AppHost.Tap(Shown<Button>("btnOk")));

        // A wrong password comes back from the portal as the text of tvCompanyError, which
        // replaces the local icon. No settings file exists yet, so a refused setup leaves no
        // configuration behind.
        Shown<TextView>("tvCompanyError", TextMsgNg.Setup_ErrorWrongCompanyPassword);
        Assert.Null(DeviceProgram.Find("ivCompanyPasswordError"));
        Assert.False(File.Exists(Config.SettingsFilePath));

        Type("etCompanyPassword", "fuel2025");
        Assert.True(AppHost.Tap(Shown<Button>("btnOk")));

        // Not registered yet, the device lists the company's free vehicles from the server.
        var vehicles = Shown<ListView>("lvFreeDevices");
        // The list fills after the server answers, so the test waits for all three rows instead of
        // checking at once.
        Until(() => vehicles.ChildCount == 3, "the vehicles are listed");
        // The portal's configuration is already in effect at this point: its FTP server is the
        // local address.
        Assert.Equal("127.0.0.1", Config.Settings.FTP.FTPServer.Server);
        Assert.True(AppHost.PickRow(vehicles, 0));
        Assert.True(AppHost.Tap(Shown<Button>("btnDeviceSelectionPlay")));
        // Confirms the message box that appears after the vehicle is chosen.
        Assert.True(AppHost.Tap(Shown<Button>("btnMessageBox1")));

        Type("spDriverNames", "Anna Berg");
        // The login view model's SelectedDriver is waited for, so the driver binding has taken the
        // choice before the password is typed.
        Until(() => (AppHost.TopActivity as LoginView)?.ViewModel.SelectedDriver != null, "the driver is picked");
        // The device id is 101 only after a vehicle was chosen; the file from the portal carried
        // 0.
        Assert.Equal(101, Config.Settings.Device.DeviceId);
        Type("tePassword", "1112");
        Assert.True(AppHost.Tap(Shown<Button>("btnLogin")));
        // The refused login leaves LoginView on top, so its view model's LoginCommandResult can be
        // read.
        Until(() => (AppHost.TopActivity as LoginView)?.ViewModel.LoginCommandResult == LoginResult.InvalidPassword, "a wrong driver password is refused");

        Type("tePassword", "1111");
        Assert.True(AppHost.Tap(Shown<Button>("btnLogin")));

        var tours = Shown<ViewGroup>("tourlist_list");
        // The tour list also fills asynchronously; exactly one row is expected for the chosen
        // vehicle.
        Until(() => tours.ChildCount == 1, "the vehicle's tour is listed");
        Assert.Contains("T-0001", Texts(tours));
        Assert.Contains("Anna Berg", Texts(Shown<View>("testlayout")));
    }

    /// <summary>
    /// Collects texts depth-first. A TextView (Button included) gives its text, a ViewGroup gives
    /// the texts of its children in order, and any other view gives none.
    /// </summary>
    private static IEnumerable<string> Texts(View view) => view is TextView text ? new[] { text.Text }
        : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Texts(group.GetChildAt(i))) : Enumerable.Empty<string>();
}
