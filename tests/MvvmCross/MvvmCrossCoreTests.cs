/*
 * Tests the MvvmCross pieces the app's view models, views and setup rely on: the IoC container,
 * commands, property change notification, the messenger, bindings, and navigation driven by setup.
 * The constructor gives each test a fresh container in Mvx.IoCProvider. The shared
 * "Mvx.IoCProvider" collection keeps classes that touch that static from running side by side.
 * TestSetup creates a TestApp that registers StartViewModel as the start view model, plus a
 * RecordingPresenter that only records show and close requests, so navigation results are read
 * from the presenter's lists.
 */
using System.ComponentModel;
using System.Globalization;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Converters;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xunit;

namespace DortaRia.Tests.MvvmCrossCore
{
    /// <summary>The rules of the MvvmCross stand-in that the app's view models, views and setup rest on.</summary>
    [Collection("Mvx.IoCProvider")]
    public class MvvmCrossCoreTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with an empty container.
        /// </summary>
        public MvvmCrossCoreTests() => Mvx.IoCProvider = new MvxIoCContainer();

        [Fact]
        public void TheAppsLocatorFindsAViewModelByItsInterface()
        {
            // The instance is discarded; only its construction matters before the static
            // FindViewModelType lookup runs.
            _ = new DortaRia.Core.ViewContracts.ViewModelLocator(); // as the app's CreateDefaultViewModelLocator does
            Assert.Equal(typeof(DortaRia.Core.ViewModels.LoginViewModel),
                DortaRia.Core.ViewContracts.ViewModelLocator.FindViewModelType(typeof(DortaRia.Core.ViewContracts.ILoginViewModel)));
            // An interface with no matching view model gives null rather than an exception.
            Assert.Null(DortaRia.Core.ViewContracts.ViewModelLocator.FindViewModelType(typeof(IDisposable)));
        }

        [Fact]
        public async Task AppStartAndNavigationCreateTheViewModelRunItsLifecycleAndHandItToThePresenter()
        {
            var setup = new TestSetup();
            // Initialize calls CreateApp, which registers ICounter as a lazy singleton, and
            // installs the recording presenter.
            setup.Initialize();

            // Starting the app builds StartViewModel through the container, injects the ICounter
            // singleton, and runs Start. The presenter receives the result as an instance request.
            await Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync();
            var start = Assert.IsType<StartViewModel>(Assert.IsType<MvxViewModelInstanceRequest>(setup.Presenter.Shown.Single()).ViewModelInstance);
            Assert.Same(Mvx.IoCProvider.Resolve<ICounter>(), start.Counter);
            Assert.True(start.Started);

            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            // Navigating with a parameter calls Prepare("42") before Initialize.
            Assert.True(await navigation.Navigate<DetailViewModel, string>("42"));
            var detail = (DetailViewModel)((MvxViewModelInstanceRequest)setup.Presenter.Shown.Last()).ViewModelInstance;
            Assert.Equal(new[] { "Prepare(42)", "Initialize" }, detail.Calls);
            Assert.Equal(typeof(DetailViewModel), setup.Presenter.Shown.Last().ViewModelType);

            // The bundle's "title" entry reaches Init(string title) by parameter name, so Title
            // becomes "Tour 7".
            await navigation.Navigate(new MvxViewModelRequest(typeof(StartViewModel), new MvxBundle(new Dictionary<string, string> { { "title", "Tour 7" } })));
            Assert.Equal("Tour 7", ((StartViewModel)((MvxViewModelInstanceRequest)setup.Presenter.Shown.Last()).ViewModelInstance).Title);

            // Closing passes the same view model instance on to the presenter's Close.
            await navigation.Close(detail);
            Assert.Same(detail, setup.Presenter.Closed.Single());
        }

        [Fact]
        public void CommandRunsOnlyWhenItCanExecuteAndAnnouncesChanges()
        {
            var allowed = false;
            var runs = 0;
            var command = new MvxCommand(() => runs++, () => allowed);
            var announced = 0;
            command.CanExecuteChanged += (s, e) => announced++;

            // The first Execute does nothing, because CanExecute is false. RaiseCanExecuteChanged
            // fires the event once, and the second Execute runs, so runs = 1 and announced = 1.
            command.Execute();
            allowed = true;
            command.RaiseCanExecuteChanged();
            command.Execute(null);

            Assert.Equal(1, runs);
            Assert.Equal(1, announced);

            TourStub picked = null;
            var typed = new MvxCommand<TourStub>(t => picked = t, t => t != null);
            // The typed command passes its argument to the predicate, so null is refused.
            Assert.False(typed.CanExecute(null));
            typed.Execute(new TourStub());
            Assert.NotNull(picked);
        }

        [Fact]
        public async Task AsyncCommandCannotRunAgainWhileRunning()
        {
            var gate = new TaskCompletionSource();
            var runs = 0;
            // The command's task stays pending until gate is completed, which keeps the command
            // busy.
            var command = new MvxAsyncCommand(() => { runs++; return gate.Task; }, () => true);

            var first = command.ExecuteAsync();
            // While the first run is pending, CanExecute is false and the extra Execute is
            // ignored, so runs stays 1.
            Assert.False(command.CanExecute());
            command.Execute();
            gate.SetResult();
            await first;

            Assert.Equal(1, runs);
            // Once the task completes, the command can run again.
            Assert.True(command.CanExecute());
        }

        [Fact]
        public void PropertyChangesReachSubscribersOnlyWhenTheValueChanges()
        {
            var vm = new DetailViewModel();
            var names = new List<string>();
            vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            // Assigning the same value again raises nothing. The explicit RaisePropertyChanged
            // raises "Name" regardless, and RaiseAllPropertiesChanged raises an empty name. That
            // gives "Name", "Name", "".
            vm.Name = "a";
            vm.Name = "a";
            vm.RaisePropertyChanged(() => vm.Name);
            vm.RaiseAllPropertiesChanged();

            Assert.Equal(new[] { "Name", "Name", "" }, names);
        }

        [Fact]
        public void ContainerInjectsConstructorArgumentsAndBuildsLazySingletonsOnce()
        {
            var ioc = Mvx.IoCProvider;
            var built = 0;
            // The factory is not called at registration, so built stays 0 until the first Resolve.
            ioc.RegisterSingleton<ICounter>(() => { built++; return new Counter(); });
            ioc.RegisterType<IScreen, Screen>();
            Assert.Equal(0, built);

            // Each Resolve creates a new Screen. The container uses the ICounter constructor, so
            // both screens share the one lazily built counter.
            var first = ioc.Resolve<IScreen>();
            var second = ioc.Resolve<IScreen>();

            Assert.NotSame(first, second);
            Assert.Same(first.Counter, second.Counter);
            Assert.Equal(1, built);
            // No messenger is registered, so TryResolve returns false and IoCConstruct throws
            // MvxException for a type that needs one.
            Assert.False(ioc.TryResolve<IMvxMessenger>(out _));
            Assert.Throws<MvvmCross.Exceptions.MvxException>(() => ioc.IoCConstruct<NeedsMessenger>());
        }

        [Fact]
        public void PublishedMessageReachesSubscribersUntilTheyUnsubscribe()
        {
            var messenger = new MvxMessenger();
            var received = new List<object>();
            // Subscribe returns a token. Passing that token to Unsubscribe stops delivery, so only
            // the first publish is received.
            var token = messenger.Subscribe<RefreshMessage>(m => received.Add(m.Sender));

            messenger.Publish(new RefreshMessage(this));
            messenger.Unsubscribe<RefreshMessage>(token);
            messenger.Publish(new RefreshMessage(this));

            Assert.Equal(new object[] { this }, received);
        }

        [Fact]
        public void BindingMovesValuesBothWaysThroughAConverterAndRunsCommands()
        {
            // Setup registers ShoutValueConverter, so the binding text can name it as "Shout".
            new TestSetup().Initialize();
            var vm = new DetailViewModel { Name = "anna" };
            var view = new FakeEditText();
            var context = new MvxBindingContext(vm);

            // "Text Name, Converter=Shout" binds view.Text to Name through the converter. "Click
            // SaveCommand" runs the command on Click and is expected to drive Enabled from
            // CanExecute.
            context.CreateBindings(view, "Text Name, Converter=Shout; Click SaveCommand");
            Assert.Equal("ANNA", view.Text);
            vm.Name = "bob";
            Assert.Equal("BOB", view.Text);
            // Type raises TextChanged, which pushes the text back through ConvertBack: "CARL"
            // becomes "carl".
            view.Type("CARL");
            Assert.Equal("carl", vm.Name);

            // CanSave is still false, so the view is disabled and the first Tap runs nothing.
            Assert.False(view.Enabled);
            view.Tap();
            vm.CanSave = true;
            Assert.True(view.Enabled);
            view.Tap();
            Assert.Equal(1, vm.Saves);

            // After ClearAllBindings, later view model changes no longer reach the view, which
            // keeps "CARL".
            context.ClearAllBindings();
            vm.Name = "dan";
            Assert.Equal("CARL", view.Text);
        }

        public interface ICounter { }
        public class Counter : ICounter { }
        public interface IScreen { ICounter Counter { get; } }
        public class Screen : IScreen
        {
            /// <summary>
            /// Screen has both a parameterless constructor and an ICounter constructor; the
            /// container test expects the ICounter one to be chosen.
            /// </summary>
            public Screen() { }
            public Screen(ICounter counter) => Counter = counter;
            public ICounter Counter { get; }
        }
        public class NeedsMessenger { public NeedsMessenger(IMvxMessenger messenger) { } }
        public class TourStub { }
        public class RefreshMessage : MvxMessage { public RefreshMessage(object sender) : base(sender) { } }

        public class StartViewModel : MvxViewModel
        {
            public StartViewModel(ICounter counter) => Counter = counter;
            public ICounter Counter { get; }
            public bool Started { get; private set; }
            public string Title { get; private set; }
            public void Init(string title) => Title = title;
            public override void Start() => Started = true;
        }

        public class DetailViewModel : MvxViewModel<string>
        {
            private string _name;
            private bool _canSave;
            public List<string> Calls { get; } = new();
            public int Saves { get; private set; }
            public string Name { get => _name; set => SetProperty(ref _name, value); }
            /// <summary>
            /// CanSave raises CanExecuteChanged rather than PropertyChanged; that event is what
            /// updates the bound view's Enabled.
            /// </summary>
            public bool CanSave { get => _canSave; set { _canSave = value; SaveCommand.RaiseCanExecuteChanged(); } }
            /// <summary>
            /// The command is created once on first read, so the binding and later reads share one
            /// instance.
            /// </summary>
            public IMvxCommand SaveCommand => _save ??= new MvxCommand(() => Saves++, () => CanSave);
            private IMvxCommand _save;
            public override void Prepare(string parameter) => Calls.Add($"Prepare({parameter})");
            public override Task Initialize()
            {
                Calls.Add("Initialize");
                return Task.CompletedTask;
            }
        }

        public class ShoutValueConverter : MvxValueConverter<string, string>
        {
            /// <summary>
            /// The converter upper-cases toward the view and lower-cases back; null passes through
            /// unchanged.
            /// </summary>
            protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture) => value?.ToUpperInvariant();
            protected override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) => value?.ToLowerInvariant();
        }

        /// <summary>
        /// FakeEditText is a plain object whose Text, Enabled, TextChanged and Click members are
        /// what the binding text targets.
        /// </summary>
        public class FakeEditText
        {
            public string Text { get; set; }
            public bool Enabled { get; set; } = true;
            public event EventHandler TextChanged;
            public event EventHandler Click;

            public void Tap() => Click?.Invoke(this, EventArgs.Empty);

            public void Type(string text)
            {
                Text = text;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The presenter shows nothing. It records each request and reports success, so tests can
        /// inspect Shown and Closed.
        /// </summary>
        public class RecordingPresenter : MvxViewPresenter
        {
            public List<MvxViewModelRequest> Shown { get; } = new();
            public List<IMvxViewModel> Closed { get; } = new();

            public override Task<bool> Show(MvxViewModelRequest request)
            {
                Shown.Add(request);
                return Task.FromResult(true);
            }

            public override Task<bool> Close(IMvxViewModel viewModel)
            {
                Closed.Add(viewModel);
                return Task.FromResult(true);
            }
        }

        public class TestApp : MvxApplication
        {
            public override void Initialize() => RegisterAppStart<StartViewModel>();
        }

        public class TestSetup : MvxSetup
        {
            public RecordingPresenter Presenter { get; } = new();

            /// <summary>
            /// The ICounter singleton is registered here, before the app is created, so
            /// StartViewModel's constructor can resolve it.
            /// </summary>
            protected override IMvxApplication CreateApp(IMvxIoCProvider iocProvider)
            {
                iocProvider.LazyConstructAndRegisterSingleton<ICounter, Counter>();
                return new TestApp();
            }

            protected override IMvxViewPresenter CreateViewPresenter() => Presenter;
        }
    }
}
