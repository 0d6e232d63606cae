using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>The driver's delivery on the device: tour, first stop, order, quantity, sale, receipt, signature, closing.</summary>
[Collection("PPCC")]
public sealed class TourDeliveryTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    private static void Row(string list, int n) => Assert.True(AppHost.PickRow(Shown<View>(list), n), $"{list} row {n}:\n{DeviceProgram.Screen()}");

    /// <summary>The customer's finger draws a zigzag across the pad.</summary>
    private static void Sign(View pad) => AppHost.RunOnUi(() =>
    {
        var t = Environment.TickCount64;
        pad.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, 10, 10, 0));
        for (int i = 1; i <= 60; i++)
            pad.DispatchTouchEvent(MotionEvent.Obtain(t, t + i * 10, MotionEventActions.Move, 10 + i * 4, i % 2 == 0 ? 10 : 60, 0));
        pad.DispatchTouchEvent(MotionEvent.Obtain(t, t + 700, MotionEventActions.Up, 260, 10, 0));
    });

    [Fact]
    public void The_driver_delivers_the_first_stop_of_the_tour_and_completes_the_sale()
    {
        DebugLog.On();
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "1800");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("signatureButton3");
        Sign(Shown<View>("receiversignatureView"));
        var sv = (DortaRia.Droid.Views.SignatureView)AppHost.TopActivity;
        var vm = sv.ViewModel;
        DebugLog.Text.AppendLine($"DBG before {vm.GetHashCode()} preview={vm.PreviewOnly} enabled={vm.IsPlayButtonEnabled} acts={string.Join(",", MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.MvxAndroidLifetimeMonitor>().Activities.Select(a => a.GetType().Name + ":" + ReferenceEquals((a as MvvmCross.Views.IMvxView)?.ViewModel, vm)))} pres={MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Presenters.IMvxViewPresenter>().GetType().Name}");
        Tap("btnSignaturePlay");
        Thread.Sleep(2000);
        DebugLog.Text.AppendLine($"DBG after {((DortaRia.Droid.Views.SignatureView)AppHost.TopActivity).ViewModel.GetHashCode()} same={ReferenceEquals(sv, AppHost.TopActivity)} finishing={sv.IsFinishing} preview={vm.PreviewOnly} notclosing={((DortaRia.Core.ViewModels.DortaRiaBaseViewModel)vm).ViewIsNotClosing()} enabled={vm.IsPlayButtonEnabled} acts={string.Join(",", MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.MvxAndroidLifetimeMonitor>().Activities.Select(a => a.GetType().Name + ":" + ReferenceEquals((a as MvvmCross.Views.IMvxView)?.ViewModel, vm)))} pres={MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Presenters.IMvxViewPresenter>().GetType().Name}");
        Thread.Sleep(5000);
        foreach (var f in Directory.GetFiles(_app.Folder, "*.lst", SearchOption.AllDirectories)) File.Copy(f, "/tmp/ga/" + Path.GetFileName(f), true);
        Assert.Fail(DeviceProgram.Screen() + string.Join("\n", Directory.GetFiles(_app.Folder, "*", SearchOption.AllDirectories).Where(f => !f.Contains("/res/"))) + DebugLog.Text);
    }
}
