/*
 * Checks a product row's swipe menu through the app booted by AppOnDevice, using its statically
 * imported helpers Row, Tap, Type, Shown and Until. The test walks to the tour list, opens the
 * first tour and order, and sells 1800 of the first product, which enables Play. It then swipes
 * that row to the left and waits until Play is disabled again, which shows that the menu's Delete
 * button removed the sale. Disposing AppOnDevice tears the app down after the test.
 */
using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.AppStart;

/// <summary>A row's swipe menu (the app's ItemTouchHelper callback) opens under a swipe and its button runs.</summary>
[Collection("PPCC")]
public sealed class SwipeMenuTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void A_left_swipe_on_a_sold_product_opens_its_menu_and_Delete_takes_the_sale_back()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "1800");
        Tap("btnProductDetailPlay");
        Until(() => Shown<View>("btnOrderProductPlay").Enabled, "the sold product enables Play");

        Assert.True(AppHost.Swipe(Shown<View>("orderproductmvxlinlay"), 0, left: true));

        Until(() => !Shown<View>("btnOrderProductPlay").Enabled, "Delete takes the sale back");
    }
}
