/*
 * Tests what the device's commands rest on. A script names views by the text or hint they show,
 * instead of their ids. Taps and swipes land on the row of a RecyclerView that sits under the
 * touch, where the list reacts only through a gesture listener. A dialog is dismissed while its
 * activity is stopped and stays gone after Back. Each test resets AppHost, registers R and gets a
 * fresh data folder, as the host tests do.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DortaRia.Droid.ViewHelpers.Gestures;
using Xunit;

namespace DortaRia.Tests.AndroidHost
{
    /// <summary>What the device's commands rest on: views named by what they show, touches on rows of gesture lists.</summary>
    [Collection("Mvx.IoCProvider")]
    public class DeviceCommandTests
    {
        static readonly string Manifest = Path.Combine(AppContext.BaseDirectory, "Android", "AndroidManifest.xml");
        readonly string data = Path.Combine(Path.GetTempPath(), "android-host-tests", Guid.NewGuid().ToString("N"));

        public DeviceCommandTests()
        {
            AppHost.Reset();
            AppHost.DataDir = data;
            ResourceTable.Register(typeof(R));
        }

        sealed class Row : RecyclerView.ViewHolder { public Row(View v) : base(v) { } }

        /// <summary>
        /// Three rows of plain TextViews showing "row 0" to "row 2". The rows have no click
        /// handlers, so only the gesture listener sees touches.
        /// </summary>
        sealed class Rows : RecyclerView.Adapter
        {
            public override int ItemCount => 3;
            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => new Row(new TextView(parent.Context));
            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => ((TextView)holder.ItemView).Text = "row " + position;
        }

        [Fact]
        public void TapAndTypeFindAViewByTheTextOrHintItShows()
        {
            var output = new StringWriter();
            AppHost.Output = output;
            AndroidDevice.Device.Boot(Manifest, typeof(MainActivity).Assembly.Location, data);

            // "Name" is the hint of ht_name, and "Agree" and "Go" are shown texts. Everything
            // after the view's name on a type line, "Dee Lane", is typed, space included.
            AndroidDevice.Device.Run(new StringReader("type Name Dee Lane\ntap Agree\ntap Go\nquit\n"), output);

            Assert.Contains("TextView #ht_title \"Hi Dee Lane\"", output.ToString());
        }

        [Fact]
        public void RowsOfAListReactingToGesturesOnlyAreTappedAndSwipedWhereTheyLie()
        {
            RecyclerView list = null;
            var taps = new List<int>();
            var swipes = new List<string>();
            AppHost.RunOnUi(() =>
            {
                list = new RecyclerView(new Context());
                list.SetAdapter(new Rows());
                // The listener reports the index of the touched row: a tap on row 1 gives 1, and a
                // swipe on row 2 gives "2 Left".
                var gestures = new ListSwipeGestureListener(list);
                gestures.OnTap += taps.Add;
                gestures.OnSwipe += (i, direction) => swipes.Add($"{i} {direction}");
            });

            Assert.True(AppHost.PickRow(list, 1));
            Assert.False(AppHost.Tap(list)); // below the rows: no row is under the finger
            Assert.True(AppHost.Swipe(list, 2, left: true));

            Assert.Equal(new[] { 1 }, taps);
            Assert.Equal(new[] { "2 Left" }, swipes);
        }

        [Fact]
        public void ADialogWhoseActivityStoppedWhileItWasShownIsStillDismissed()
        {
            AppHost.Start(new TestApp(), typeof(HostActivity));
            AppHost.WaitForIdle();
            var a = (HostActivity)AppHost.TopActivity;
            AppHost.Tap(a.FindViewById(R.Id.ht_done));
            AppHost.WaitForIdle();
            Assert.NotNull(AppHost.TopDialog);

            // Starting SecondActivity stops HostActivity while the dialog is still shown.
            AppHost.RunOnUi(() => a.StartActivity(new Intent(a, typeof(SecondActivity))));
            AppHost.WaitForIdle();
            // DismissAllowingStateLoss is used because a fragment commit after the activity has
            // saved its state throws.
            AppHost.RunOnUi(a.Asked.DismissAllowingStateLoss);
            // Back finishes SecondActivity and brings HostActivity back with no dialog and the
            // dialog fragment removed.
            AppHost.Back();
            AppHost.WaitForIdle();

            Assert.Same(a, AppHost.TopActivity);
            Assert.Null(AppHost.TopDialog);
            Assert.False(a.Asked.IsAdded);
        }
    }
}
