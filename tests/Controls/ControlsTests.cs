/*
 * Tests the app's custom Android controls on AppHost, plus the SolarInfo sun-time calculation. The
 * constructor starts a bare HostActivity and waits until it is idle. Each test adds its view to
 * the activity's Root through Show, which runs on the UI thread. Changes to views go through
 * AppHost.RunOnUi, and assertions read the views afterwards. Dispose resets AppHost, so every test
 * starts a new activity.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using DortaRia.Droid.Controls;
using DortaRia.Droid.Controls.IxrorioMvxListView;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Mobile.Ppcc.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Xunit;

namespace DortaRia.Tests.Controls
{
    /// <summary>
    /// The Android controls (018) and the PPCC Android helpers (020) on the Android stand-in: the tour
    /// status bars, the decimal field, the list with header and footer, and the day/night sun times.
    /// </summary>
    [Collection("Mvx.IoCProvider")]
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// A minimal activity whose only content is one LinearLayout, the parent of every view the
        /// tests create.
        /// </summary>
        public class HostActivity : Activity
        {
            public LinearLayout Root { get; private set; }

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Root is created in OnCreate, so it exists only once the activity has been
                // created.
                Root = new LinearLayout(this);
                SetContentView(Root);
            }
        }

        private readonly HostActivity _host;

        public ControlsTests()
        {
            AppHost.Start(new Application(), typeof(HostActivity));
            // WaitForIdle lets OnCreate finish before TopActivity is read, so Root is set when a
            // test uses it.
            AppHost.WaitForIdle();
            _host = Assert.IsType<HostActivity>(AppHost.TopActivity);
        }

        public void Dispose() => AppHost.Reset();

        /// <summary>
        /// Creates the view with the host activity as its Context inside the UI callback and adds
        /// it to Root. The local is assigned in the callback and read after RunOnUi returns.
        /// </summary>
        private T Show<T>(Func<Context, T> create) where T : View
        {
            T view = null;
            AppHost.RunOnUi(() => _host.Root.AddView(view = create(_host)));
            return view;
        }

        [Fact]
        public void TourStatusBarsShowDeliveredWantedAndOpenAmounts()
        {
            var status = Show(c => new TourStatus(c, null));
            AppHost.RunOnUi(() =>
            {
                // With a maximum of 5, a wanted value of 3 and an actual value of 2, there are
                // five bars. Bars 1 and 2, up to the actual amount, are green. Bar 3, wanted but
                // not delivered, is red. Bars 4 and 5 are white.
                status.SetMaxValue(5);
                status.SetWantedValue(3);
                status.SetActualValue(2);
            });

            // Every child is cast to ImageView, so a child of any other type fails the test here.
            var bars = Enumerable.Range(0, status.ChildCount).Select(i => (ImageView)status.GetChildAt(i)).ToList();
            Assert.Equal(new[]
            {
                Resource.Drawable.drawagreenrectangle, Resource.Drawable.drawagreenrectangle, Resource.Drawable.drawaredrectangle,
                Resource.Drawable.drawawhiterectangle, Resource.Drawable.drawawhiterectangle,
            }, bars.Select(b => b.Drawable.ResourceId));
            // Only the bar of the actual amount stands up to full height.
            Assert.Equal(new[] { false, true, false, false, false }, bars.Select(b => ((ViewGroup.MarginLayoutParams)b.LayoutParameters).TopMargin == 0));
        }

        [Fact]
        public void DecimalFieldKeepsToItsDecimalPlacesAndTheCultureSeparator()
        {
            // The field works on the UI thread, in its culture.
            CultureInfo culture = null;
            // The tuple assignment reads the current culture before replacing it with de-DE, so
            // culture keeps the old value for the finally block.
            AppHost.RunOnUi(() => (culture, CultureInfo.CurrentCulture) = (CultureInfo.CurrentCulture, new CultureInfo("de-DE")));
            try
            {
                var field = Show(c => new DecimalEditText(c) { InputType = InputTypes.ClassNumber });
                AppHost.RunOnUi(() => field.MaxDecimalPlaces = 2);

                // With two decimal places, "-12.345x" keeps the sign and digits, turns the dot
                // into the German comma, and drops the third decimal and the x, giving "-12,34".
                Assert.True(AppHost.Type(field, "-12.345x"));
                Assert.Equal("-12,34", field.Text);

                AppHost.RunOnUi(() => field.MaxDecimalPlaces = 0);
                // With zero places no separator is accepted, so "7.5" loses its dot and becomes
                // "75" instead of being cut at the point.
                Assert.True(AppHost.Type(field, "7.5"));
                Assert.Equal("75", field.Text);
            }
            finally
            {
                AppHost.RunOnUi(() => CultureInfo.CurrentCulture = culture);
            }
        }

        [Fact]
        public void ListWithHeaderAndFooterPutsTheItemsBetweenThem()
        {
            // These are declared outside the UI callback, so the assertions can reach what it
            // created.
            View header = null, footer = null;
            IxrorioMvxListViewHeaderFooterAdapter adapter = null;
            AppHost.RunOnUi(() =>
            {
                var list = new ListView(_host);
                header = new TextView(_host) { Text = "header" };
                footer = new TextView(_host) { Text = "footer" };
                // Wraps an MvxAdapter with one fixed header view and one fixed footer view; the
                // ItemsSource set on the wrapper supplies the items between them.
                adapter = new IxrorioMvxListViewHeaderFooterAdapter(
                    new[] { new ListView.FixedViewInfo(list) { View = header } },
                    new[] { new ListView.FixedViewInfo(list) { View = footer } },
                    new MvxAdapter(_host)) { ItemsSource = new[] { "Diesel", "Petrol" } };
                list.Adapter = adapter;
                _host.Root.AddView(list);
            });

            // Count is 1 header + 2 items + 1 footer = 4. Positions 1 and 2 map to items 0 and 1,
            // so GetRawItem gives null for the fixed views, and GetPosition of "Petrol" is 2, not
            // 1.
            Assert.Equal(4, adapter.Count);
            Assert.Same(header, adapter.GetView(0, null, null));
            Assert.Equal(new object[] { null, "Diesel", "Petrol", null }, Enumerable.Range(0, 4).Select(adapter.GetRawItem));
            Assert.Equal("Petrol", ((TextView)adapter.GetView(2, null, null)).Text);
            Assert.Same(footer, adapter.GetView(3, null, null));
            Assert.Equal(2, adapter.GetPosition("Petrol"));
        }

        [Fact]
        public void RecyclerListWithHeaderAndFooterBindsEachRowToItsOwnItem()
        {
            // The header and footer layout ids add the extra rows, so ItemCount is 1 + 2 + 1 = 4.
            var adapter = new IxrorioMvxRecyclerViewHeaderFooterAdapter { HeaderLayoutId = 7, FooterLayoutId = 8, ItemsSource = new[] { "Diesel", "Petrol" } };
            // Binds a fresh holder at the given position and returns the DataContext it received.
            // Position 1 must yield the first item, which shows that the header row is subtracted
            // before indexing.
            object BoundAt(int position)
            {
                var row = new MvxRecyclerViewHolder(new View(_host), new MvxAndroidBindingContext(_host, null));
                adapter.OnBindViewHolder(row, position);
                return row.DataContext;
            }

            Assert.Equal(4, adapter.ItemCount);
            Assert.Equal(new object[] { "Diesel", "Petrol" }, new[] { BoundAt(1), BoundAt(2) });
            // The header type is -1 and the footer's 1; the items between them have the base adapter's 0.
            Assert.Equal(new[] { -1, 0, 0, 1 }, Enumerable.Range(0, 4).Select(adapter.GetItemViewType));
        }

        [Fact]
        public void SunTimesOfADayAtAPlace()
        {
            // Vienna at midsummer, UTC+2: sunrise about 04:53, sunset about 20:58.
            var sun = SolarInfo.Calculate(48.2082, 16.3738, 2, new DateTime(2024, 6, 21, 12, 0, 0));
            // Both events exist at this latitude in June. The ranges accept about four minutes on
            // either side of the expected times.
            Assert.True(sun.IsSunrise && sun.IsSunset);
            Assert.InRange(sun.Sunrise, new DateTime(2024, 6, 21, 4, 50, 0), new DateTime(2024, 6, 21, 4, 57, 0));
            Assert.InRange(sun.Sunset, new DateTime(2024, 6, 21, 20, 54, 0), new DateTime(2024, 6, 21, 21, 2, 0));
        }

        [Fact]
        public void PolarNightHasNoSunriseOrSunset()
        {
            // At latitude 69.65 north on the day given, the sun stays below the horizon all day,
            // so neither flag is set.
            var sun = SolarInfo.Calculate(69.65, 18.96, 1, new DateTime(2024, 12, 21));
            Assert.False(sun.IsSunrise);
            Assert.False(sun.IsSunset);
        }
    }
}
