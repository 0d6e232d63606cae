/*
 * Runs the Android side of the app's MvvmCross setup through AppHost. The constructor registers
 * two layout ids and starts TestApplication, which runs TestSetup. Dispose resets the host and
 * clears the setup singleton so the next test sets up from scratch. ShowOrder navigates to
 * OrderViewModel, waits until the host is idle, and returns the top activity as OrderView, whose
 * layout binds to the view model. The tests then drive widgets through AppHost and check the view
 * model, and change the view model and check the widgets after WaitForIdle.
 */
using System.Collections.ObjectModel;
using Android.App;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Xunit;

namespace DortaRia.Tests.MvvmCrossAndroid
{
    /// <summary>
    /// The Android half of the MvvmCross stand-in as the app uses it: the application runs setup, navigation starts
    /// the view model's activity, its layout (res/layout/mvxtest_*.xml) binds to the view model both ways, runs
    /// commands, and fills lists from an item template.
    /// </summary>
    [Collection("Mvx.IoCProvider")]
    public class MvvmCrossAndroidTests : IDisposable
    {
        public MvvmCrossAndroidTests()
        {
            // OrderView passes 0x7f7e0001 to SetContentView, so that number must match the
            // mvxtest_order registration here. mvxtest_row is the list item template.
            ResourceTable.Register("layout", "mvxtest_order", 0x7f7e0001);
            ResourceTable.Register("layout", "mvxtest_row", 0x7f7e0002);
            // The singleton is cleared before Start so that a setup left from an earlier test is
            // not reused.
            MvxAndroidSetupSingleton.ClearSingleton();
            AppHost.Start(new TestApplication(), null);
        }

        public void Dispose()
        {
            AppHost.Reset();
            MvxAndroidSetupSingleton.ClearSingleton();
        }

        /// <summary>
        /// Find turns an id name into its number through ResourceTable, then searches the
        /// activity's views.
        /// </summary>
        private static T Find<T>(Activity activity, string id) where T : View => activity.FindViewById<T>(ResourceTable.GetId("id", id));

        private static async Task<OrderView> ShowOrder()
        {
            Assert.True(await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<OrderViewModel>());
            // Waiting for idle lets the activity start and bind before it is read.
            AppHost.WaitForIdle();
            return Assert.IsType<OrderView>(AppHost.TopActivity);
        }

        [Fact]
        public async Task ShownLayoutMovesValuesBothWaysAndRunsTheBoundCommand()
        {
            var view = await ShowOrder();
            var viewModel = view.ViewModel;
            // The view model receives the view lifecycle calls in order: Created, Appearing,
            // Appeared.
            Assert.Equal(new[] { "Created", "Appearing", "Appeared" }, viewModel.Lifecycle);

            // Typing "12" is converted to the int 12. IsLarge becomes true (12 > 10), so
            // mvxtest_large is shown.
            Assert.True(AppHost.Type(Find<EditText>(view, "mvxtest_quantity"), "12"));
            Assert.Equal(12, viewModel.Quantity);
            Assert.Equal(ViewStates.Visible, Find<TextView>(view, "mvxtest_large").Visibility);

            viewModel.Customer = "Miller";
            viewModel.Quantity = 3;
            // View model changes reach the widgets only after the host is idle. Quantity 3 makes
            // IsLarge false, so the view becomes Gone.
            AppHost.WaitForIdle();
            Assert.Equal("Miller", Find<TextView>(view, "mvxtest_customer").Text);
            Assert.Equal("3", Find<EditText>(view, "mvxtest_quantity").Text);
            Assert.Equal(ViewStates.Gone, Find<TextView>(view, "mvxtest_large").Visibility);

            Assert.True(AppHost.Tap(Find<Button>(view, "mvxtest_save")));
            Assert.Equal(1, viewModel.Saved);

            Assert.True(await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(viewModel));
            AppHost.WaitForIdle();
            // Closing the view model through navigation destroys its activity once the host is
            // idle.
            Assert.True(view.IsDestroyed);
        }

        [Fact]
        public async Task ListsShowTheirItemsThroughTheTemplateAndARowClickRunsTheCommand()
        {
            var view = await ShowOrder();
            var list = Find<MvxListView>(view, "mvxtest_list");
            var recycler = Find<MvxRecyclerView>(view, "mvxtest_recycler");
            // RowText reads the row text view from the n-th child of a list or recycler.
            string RowText(ViewGroup rows, int n) => ((TextView)rows.GetChildAt(n).FindViewById(ResourceTable.GetId("id", "mvxtest_rowtext"))).Text;

            Assert.Equal(new[] { "Diesel", "Petrol", "AdBlue" }, Enumerable.Range(0, list.ChildCount).Select(i => RowText(list, i)));
            Assert.Equal("Petrol", RowText(recycler, 1));

            // Picking a row passes that row's item to the bound command: index 1 gives "Petrol".
            Assert.True(AppHost.PickRow(list, 1));
            Assert.Equal("Petrol", view.ViewModel.Picked);
            Assert.True(AppHost.PickRow(recycler, 2));
            Assert.Equal("AdBlue", view.ViewModel.Picked);

            // Adding to the ObservableCollection raises a change, and after idle both lists show
            // four rows.
            view.ViewModel.Items.Add("Heating oil");
            AppHost.WaitForIdle();
            Assert.Equal("Heating oil", RowText(list, 3));
            Assert.Equal(4, recycler.ChildCount);
        }

        public class TestApp : MvxApplication
        {
        }

        public class TestSetup : MvxAndroidSetup
        {
            protected override IMvxApplication CreateApp(MvvmCross.IoC.IMvxIoCProvider iocProvider) => new TestApp();
        }

        /// <summary>
        /// The generic arguments tie the application to TestSetup and TestApp; AppHost.Start
        /// receives an instance of this class.
        /// </summary>
        public class TestApplication : MvxAndroidApplication<TestSetup, TestApp>
        {
        }

        public class OrderViewModel : MvxViewModel
        {
            private string _customer;
            private int _quantity;

            public OrderViewModel()
            {
                SaveCommand = new MvxCommand(() => Saved++);
                PickCommand = new MvxCommand<string>(item => Picked = item);
            }

            public List<string> Lifecycle { get; } = new List<string>();
            public ObservableCollection<string> Items { get; } = new ObservableCollection<string> { "Diesel", "Petrol", "AdBlue" };
            public IMvxCommand SaveCommand { get; }
            public IMvxCommand PickCommand { get; }
            public int Saved { get; private set; }
            public string Picked { get; private set; }
            public bool IsLarge => Quantity > 10;

            public string Customer
            {
                get => _customer;
                set => SetProperty(ref _customer, value);
            }

            public int Quantity
            {
                get => _quantity;
                set
                {
                    // SetProperty returns true only when the value changes, so IsLarge, which has
                    // no field of its own, is announced only then.
                    if (SetProperty(ref _quantity, value))
                        RaisePropertyChanged(nameof(IsLarge));
                }
            }

            public override void ViewCreated() => Lifecycle.Add("Created");
            public override void ViewAppearing() => Lifecycle.Add("Appearing");
            public override void ViewAppeared() => Lifecycle.Add("Appeared");
        }

        public class OrderView : MvxActivity<OrderViewModel>
        {
            protected override void OnCreate(Android.OS.Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // This is the same id the test constructor registers as layout mvxtest_order.
                SetContentView(0x7f7e0001);
            }
        }
    }
}
