/*
 * Configures the Android side of an MvvmCross app at startup. The constructor records device and
 * build details in AppInformation and chooses an image folder. MvvmCross then calls the overrides.
 * In CreateApp, the thread culture is fixed, Android implementations of dialogs, scanners,
 * database and other services are registered through UI.Register, and logging is set up. View
 * lookup pairs view models with views by name. The IoC container is cached on the application
 * object, so a repeated setup reuses it. MvvmCross's own log output goes through nested logger
 * classes that pass only errors on to DortaRia logging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AndroidX.DrawerLayout.Widget;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels;
using DortaRia.Core.Work.Helper.Image;
using DortaRia.Droid.Application.Utils;
using DortaRia.Droid.Application.Views;
using DortaRia.Droid.Dialogs;
using DortaRia.Droid.Navigation;
using DortaRia.Droid.Printer;
using DortaRia.Droid.Sqlite;
using DortaRia.Droid.Utils;
using DortaRia.Droid.Utils.BarcodeScanning;
using DortaRia.Droid.Utils.NfcScanning;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.Views;
using DortaRia.Mobile.Ppcc.Shared;

#nullable enable

namespace DortaRia.Droid.Application
{
    public class Setup : MvxAndroidSetup
    {
        /// <summary>
        /// Fills the static AppInformation fields from the Android build, the runtime and the
        /// device, so they are set by the time CreateApp passes them to Log.Identify.
        /// </summary>
        public Setup()
        {
            // Any exception raised while storing the version is discarded, so the device details
            // below are still recorded.
            try
            {
                AppInformation.AppVersion = "2025.02.00.17336-master";
            }
            catch (Exception e)
            {
                // ignore
            }
            // Model and Release come straight from the Android build properties of the running
            // device.
            AppInformation.PhoneModel = Android.OS.Build.Model;
            AppInformation.AndroidVersion = Android.OS.Build.VERSION.Release;
            AppInformation.RuntimeVersion = System.Environment.Version.ToString();
            AppInformation.XamarinAndroidVersion = "unknown";
            AppInformation.BambooBuildNumber = !string.IsNullOrEmpty("12") ? "12" : "manual";
            AppInformation.BambooBuildDate = BambooBuildInfo.BuildDate;

            AppInformation.DeviceSerialNumber = DeviceInformation.GetDeviceSerialNr();

            // GetExternalFilesDir can return null when external storage is unavailable.
            // The internal files directory is used instead in that case.
            var picturesDir = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures) ?? Android.App.Application.Context.FilesDir;
            // Images go to a DortaRia subfolder of whichever directory was picked, for example the
            // app's external Pictures directory. The folder itself is not created here.
            FvApplication.ImagePath = Path.Combine(picturesDir!.AbsolutePath, "DortaRia");
        }

        /// <summary>
        /// Order matters in this method. The culture is set first, then every service is
        /// registered, then the text-message language is chosen, and only then is the user
        /// identified to the log. The app object is created up front and returned unchanged at the
        /// end.
        /// </summary>
        protected override IMvxApplication CreateApp(IMvxIoCProvider iocProvider)
        {
            SetThreadCultureToEnglish();                                    // die Thread culture auf englisch setzen

            // The app instance is only constructed here. The registrations below do not depend on
            // it; it is handed back to MvvmCross as the result.
            var app = new DortaRia.Droid.App();

            // Register UI Dialogs and View Models
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDataTransferDialog, DataTransferDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDataTransferDialogViewModel, DortaRia.Core.ViewModels.Dialogs.DataTransferDialogViewModel>();

            // From here on, dialog contracts mostly come in pairs. The dialog interface maps to an
            // Android view class, and its view-model interface maps to a view model from the
            // DortaRia.Core.ViewModels namespaces.
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDecimalPickerDialog, DecimalPickerDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDecimalPickerDialogViewModel, DortaRia.Core.ViewModels.Dialogs.DecimalPickerDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMessageBoxDialog, DortaRia.Droid.Dialogs.MessageBoxDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMessageBoxDialogViewModel, DortaRia.Core.ViewModels.Dialogs.MessageBoxDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IImportStatusDialog, ImportStatusDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IImportStatusDialogViewModel, DortaRia.Core.ViewModels.Dialogs.ImportStatusDialogViewModel>();

            // The progress bar contract gets only an Android wrapper; no view model is registered
            // for it.
            UI.Register<DortaRia.Core.ViewContracts.IProgressBar, ProgressBarWrapper>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICompanyPasswordDialog, CompanyPasswordDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICompanyPasswordDialogViewModel, DortaRia.Core.ViewModels.Dialogs.CompanyPasswordDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IProductTransformationDialog, ProductTransformationDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IProductTransformationViewModel, DortaRia.Core.ViewModels.Dialogs.ProductTransformationViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IProductsWithEditableDataFieldsDialog, ProductsWithEditableDataFieldsDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IProductsWithEditableDataFieldsViewModel, DortaRia.Core.ViewModels.Dialogs.ProductsWithEditableDataFieldsViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IEditableFieldSliderDialog, EditableFieldSliderDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IEditableFieldSliderDialogViewModel, DortaRia.Core.ViewModels.Dialogs.EditableFieldSliderDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITankSelectionDialog, DortaRia.Droid.Dialogs.TankSelectionDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITankSelectionDialogViewModel, DortaRia.Core.ViewModels.Dialogs.TankSelectionDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IUnloadLocationDialog, UnloadLocationDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IUnloadLocationDialogViewModel, DortaRia.Core.ViewModels.Dialogs.UnloadLocationDialogViewModel>();

            // The waiting dialog is registered without a view-model contract, unlike the unlock
            // dialog that follows.
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IWaitingViewDialog, DortaRia.Droid.Dialogs.WaitingViewDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IUnlockDialog, DortaRia.Droid.Dialogs.UnlockDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IUnlockDialogViewModel, DortaRia.Core.ViewModels.Dialogs.UnlockDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITimeLogDialog, DortaRia.Droid.Dialogs.TimeLogDialog>();
            UI.Register<DortaRia.Core.ViewContracts.ITimeLogDialogViewModel, DortaRia.Core.ViewModels.TimeLogDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITourInfoDialog, DortaRia.Droid.Dialogs.TourInfoDialog>();
            UI.Register<DortaRia.Core.ViewContracts.ITourInfoViewModel, DortaRia.Core.ViewModels.TourInfoViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.INewProductTextDialog, NewProductTextDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.INewProductTextDialogViewModel, DortaRia.Core.ViewModels.Dialogs.NewProductTextDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMeasuringSystemAddOrderResultDialog, MeasuringSystemAddOrderResultDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMeasuringSystemAddOrderResultDialogViewModel, DortaRia.Core.ViewModels.Dialogs.MeasuringSystemAddOrderResultDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMeasuringSystemMissingArticlesDialog, MeasuringSystemMissingArticlesDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMeasuringSystemMissingArticlesDialogViewModel, DortaRia.Core.ViewModels.Dialogs.MeasuringSystemMissingArticlesDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPrintSaleDialog, PrintSaleDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPrintSaleDialogViewModel, DortaRia.Core.ViewModels.Dialogs.PrintSaleDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITourPrintDialog, TourPrintDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITourPrintDialogViewModel, DortaRia.Core.ViewModels.Dialogs.TourPrintDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IRegisterTransferConfigDialog, RegisterTransferConfigDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IRegisterTransferConfigDialogViewModel, DortaRia.Core.ViewModels.Dialogs.RegisterTransferConfigDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.INotificationView, NotificationView>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IBulkPlantTankSelectionDialog, BulkPlantTankSelectionDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IBulkPlantTankSelectionViewModel, DortaRia.Core.ViewModels.Dialogs.BulkPlantTankSelectionViewModel>();

            // The barcode library is initialised with the Android application object before
            // AndroidBarcodeScanner is registered for IBarcodeScanner. The cast relies on
            // MvxAndroidApplication.Instance being an Android application.
            ZXing.Mobile.MobileBarcodeScanner.Initialize((Android.App.Application)MvxAndroidApplication.Instance);
            UI.Register<DortaRia.Core.ViewContracts.Utils.IBarcodeScanner, AndroidBarcodeScanner>();
            UI.Register<IQrCodeHelper, QrCodeHelper>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IRegisterSelectionDialog, DortaRia.Droid.Dialogs.RegisterSelectionDialog>();
            UI.Register<DortaRia.Core.ViewContracts.IRegisterSelectionDialogViewModel, DortaRia.Core.ViewModels.Dialogs.RegisterSelectionDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IFlushDialog, DortaRia.Droid.Dialogs.FlushDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IFlushDialogViewModel, DortaRia.Core.ViewModels.Dialogs.FlushDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IMessageReadDialog, DortaRia.Droid.Dialogs.MessageReadDialog>();
            UI.Register<DortaRia.Core.ViewContracts.IMessageReadViewModel, DortaRia.Core.ViewModels.MessageReadViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISignatureDialog, SignatureDialog>();
            UI.Register<DortaRia.Core.ViewContracts.ISignatureDialogViewModel, DortaRia.Core.ViewModels.Dialogs.SignatureDialogViewModel>();

            // The edit-text dialog is registered on its own, with no matching view-model contract
            // here.
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IEditTextDialog, EditTextDialog>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IVehicleSelectionDialog, DortaRia.Droid.Dialogs.VehicleSelectionDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IVehicleSelectionDialogViewModel, DortaRia.Core.ViewModels.Dialogs.VehicleSelectionDialogViewModel>();

            UI.Register<IJavaScriptEvaluator, AndroidJavaScriptEvaluator>();

            UI.Register<IPpccServiceManager, AndroidPpccServiceManager>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDatePickerDialog, DatePickerDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IDatePickerDialogViewModel, DortaRia.Core.ViewModels.Dialogs.DatePickerDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITimePickerDialog, TimePickerDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ITimePickerDialogViewModel, DortaRia.Core.ViewModels.Dialogs.TimePickerDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPresetDialog, PresetDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPresetDialogViewModel, DortaRia.Core.ViewModels.Dialogs.PresetDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISelectBluetoothPrinterDialog, SelectBluetoothPrinterDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISelectBluetoothPrinterDialogViewModel, DortaRia.Core.ViewModels.Dialogs.SelectBluetoothPrinterDialogViewModel>();


            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISupervisorAuthorizationDialog, SupervisorAuthorizationDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISupervisorAuthorizationDialogViewModel, DortaRia.Core.ViewModels.Dialogs.SupervisorAuthorizationDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISafetyCheckWarningDialog, SafetyCheckWarningDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ISafetyCheckWarningDialogViewModel, DortaRia.Core.ViewModels.Dialogs.SafetyCheckWarningDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICustomerContractSelectionDialog, CustomerContractSelectionDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICustomerContractSelectionDialogViewModel, DortaRia.Core.ViewModels.Dialogs.CustomerContractSelectionDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPaymentDetailsDialog, PaymentDetailsDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IPaymentDetailsDialogViewModel, DortaRia.Core.ViewModels.Dialogs.PaymentDetailsDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IEditEmailDialog, EditEmailDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IEditEmailDialogViewModel, DortaRia.Core.ViewModels.Dialogs.EditEmailDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICustomerDialog, CustomerDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.ICustomerDialogViewModel, DortaRia.Core.ViewModels.Dialogs.CustomerDialogViewModel>();

            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IChillerTemperatureDialog, ChillerTemperatureDialog>();
            UI.Register<DortaRia.Core.ViewContracts.Dialogs.IChillerTemperatureDialogViewModel, DortaRia.Core.ViewModels.Dialogs.ChillerTemperatureDialogViewModel>();

            SetupHelper.AddListSelectionDialogs();

            // Called only for its side effect of referencing a type in compiled code; it registers
            // nothing.
            ProvideNecessaryInclusionsForLinker();

            // This service and a few below are registered as ready-made instances rather than as
            // types. The cast fixes the argument's static type as the interface.
            UI.Register((INfcScanner)new AndroidNfcScanner());

            UI.Register((ISoundsPlayer)new AndroidSoundsPlayer());

            UI.Register<INaviFactory, AndroidNaviFactory>();

            UI.Register<IDeviceConnections, AndroidDeviceConnections>();
            UI.Register<ILanguageProvider, AndroidLanguageProvider>();
            UI.Register((ITextToSpeech)new AndroidTts());
            UI.Register<ICertificateChecker, AndroidCertificateChecker>();
            UI.Register<IStatusBarNotify, AndroidStatusBarNotifier>();
            UI.Register<IUiHelper, AndroidUI>();
            UI.Register<IDayNightThemeSwitchHelper, AndoidDayNightThemeSwitchHelper>();
            UI.Register<IDortaRiaPdfRenderer, AndroidDortaRiaPdfRenderer>();
            UI.Register<IPortalConnection, AndroidPortalConnection>();

            //SQLite
            UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
            // These factories back the database layer on Android SQLite. The connection, adapter
            // and maintenance services are registered as types, while the parameter factory is
            // passed in as an already built instance.
            UI.Register<IDbDataAdapterFactory, SqliteDataAdapterFactory>();
            UI.Register<IDbParameterFactory>((IDbParameterFactory)new SqliteParameterFactory());
            UI.Register<IDbMaintenance, SqliteMaintenance>();

            UI.Register<IPdfGenerator, AndroidPdfGenerator>();

            UI.Register<IImageThumbnailCreator, ImageThumbnailHelper>();

            // The text-message culture follows the device language, while the thread culture stays
            // English from the start of this method. Messages are therefore localised, but parsing
            // and formatting use English rules.
            SetTextMsgLanguageToDeviceLanguage();                                            // language detection must be in DortaRia.Droid as it needs Android imports

            // Runs after all registrations and uses the AppInformation values filled in by the
            // constructor.
            Log.Identify(AppInformation.GetUserIdentifier(), AppInformation.GetAppInfoDictionary());
            // Registering the code-pages provider makes legacy code-page encodings available
            // through Encoding.GetEncoding. Without it, requests for those encodings fail.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Log.Trace("MvxAppCreated");

            return app;
        }

        /// <summary>
        /// A DictionaryEntry is built and thrown away, so the type is referenced from code and
        /// stays reachable for a trimming linker.
        /// </summary>
        private static void ProvideNecessaryInclusionsForLinker()
        {
            DictionaryEntry dictionaryHelper = new()
            {
                Key = null,
                Value = null
            };
        }

        /// <summary>
        /// Sets CurrentCulture to "en" but leaves CurrentUICulture alone, so only number, date and
        /// text formatting are affected.
        /// </summary>
        private static void SetThreadCultureToEnglish()
        {
            // culture im Main Thread auf englisch, egal was auf dem Smartphone steht
            // wird ansonsten durch Java auf die Spracheinstellung gesetzt, was das Laden der englischen Excel Files verhindert
            var c = new System.Globalization.CultureInfo("en");
            // The default applies to threads that have not set their own culture.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = c;
            // The current thread is set as well, because the default above does not change a
            // thread whose culture is already set.
            Thread.CurrentThread.CurrentCulture = c;
        }

        /// <summary>
        /// Takes the two-letter language of the Java default locale, for example "de" from a de_AT
        /// locale, and builds a neutral CultureInfo from it for TextMsgNg.
        /// </summary>
        private static void SetTextMsgLanguageToDeviceLanguage()
        {
            // explained here: https://github.com/xamarin/Xamarin.Forms/issues/689#issuecomment-477322099
            TextMsgNg.Culture = new System.Globalization.CultureInfo(Java.Util.Locale.Default.Language);        // language detection must be in DortaRia.Droid as it needs Android imports
        }

        /// <summary>
        /// The base factories are filled first, so the special bindings from SetupHelper are added
        /// on top of the MvvmCross defaults.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            SetupHelper.AddSpecialBindings(registry);
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter is given this Setup's assembly to search.
            var presenter = new FragmentEnabledViewPresenter(new[] { GetType().Assembly });
            // The presenter is registered as a singleton under its concrete type, so other code
            // resolving FragmentEnabledViewPresenter gets this same instance.
            Mvx.IoCProvider.RegisterSingleton(presenter);

            return presenter;
        }

        /// <summary>
        /// As with the target factories, the base converters come first and SetupHelper's
        /// converters are added after them.
        /// </summary>
        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            SetupHelper.AddSpecialConverters(registry);
        }

        /// <summary>
        /// Returns the container stored on the DortaRiaApplication instance if one exists. When
        /// setup runs again while the application object is alive, earlier registrations are kept
        /// instead of starting an empty container.
        /// </summary>
        protected override IMvxIoCProvider CreateIocProvider()
        {
            // The cast assumes the running application is a DortaRiaApplication; otherwise it
            // throws InvalidCastException.
            if (((DortaRiaApplication)MvxAndroidApplication.Instance).StateStore != null)
                return ((DortaRiaApplication)MvxAndroidApplication.Instance).StateStore;
            
            // Only the first call reaches this point, so the trace line appears once per
            // application object.
            var iocProvider = base.CreateIocProvider();
            Log.Trace("CreateIocProvider");
            ((DortaRiaApplication)MvxAndroidApplication.Instance).StateStore = iocProvider;

            return iocProvider;
        }

        /// <summary>
        /// Builds the list of assemblies MvvmCross searches for view classes, starting from the
        /// base list and adding the assemblies that hold this app's views, custom list view, drawer
        /// layout, table row and signature pad.
        /// </summary>
        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                var assemblies = base.AndroidViewAssemblies.ToList();
                assemblies.Add(typeof(SplashScreenView).Assembly);

                var headerFooter = typeof(DortaRia.Droid.Views.AddNewEquipmentView).Assembly;
                assemblies.Add(headerFooter);                                                 

                var androidXIxrorioListView = typeof(DortaRia.Droid.Controls.IxrorioMvxListView.IxrorioMvxListViewHeaderFooter).Assembly;                                         // caution, this is not the standard list view class, but ours
                // This is the app's own list view control, not the standard MvvmCross one.
                assemblies.Add(androidXIxrorioListView);                                                 

                assemblies.Add(typeof(DrawerLayout).Assembly);                                                  // for supporting XmDrawerLayout, Tools -> Managed Packages -> AndroidX.DrawerLayout -> Install package

                // Only the TableRow assembly is checked before adding. The other additions may put
                // an assembly into the list more than once.
                if (!assemblies.Contains(typeof(Android.Widget.TableRow).Assembly))
                    assemblies.Add(typeof(Android.Widget.TableRow).Assembly);
                assemblies.Add(typeof(SignaturePad.SignaturePadView).Assembly);


                return assemblies;
            }
        }

        /// <summary>
        /// Pairs view models and views by name. The last "ViewModel" is removed from each
        /// view-model name and the last "View" from each view name, and types whose remaining names
        /// match are registered together. For example, SplashScreenViewModel and SplashScreenView
        /// both reduce to "SplashScreen".
        /// </summary>
        protected override IMvxAndroidViewsContainer CreateViewsContainer(Android.Content.Context applicationContext)
        {
            // The base container is cast to the general views-container interface so Add can be
            // called, then cast back on return.
            var container = (IMvxViewsContainer)base.CreateViewsContainer(applicationContext);

            // Only creatable types from the core view-model assembly whose names end in
            // "ViewModel" are used. If two of them reduce to the same key, ToDictionary throws
            // ArgumentException.
            var viewModelTypes = typeof(SplashScreenViewModel).Assembly.CreatableTypes()
                .Where(t => t.Name.EndsWith("ViewModel")).ToDictionary(
                    t => t.Name.Remove(t.Name.LastIndexOf("ViewModel", StringComparison.Ordinal)));

            // Views are taken from the two listed assemblies. A type ending in "View" that reduces
            // to a key already present also makes ToDictionary throw.
            var viewTypes = new[] { typeof(DortaRia.Droid.Views.AddNewEquipmentView).Assembly, typeof(SplashScreenView).Assembly }
                .SelectMany(a => a.CreatableTypes())
                .Where(t => t.Name.EndsWith("View")).ToDictionary(
                    t => t.Name.Remove(t.Name.LastIndexOf("View", StringComparison.Ordinal)));

            foreach (var modelType in viewModelTypes)
            {
                // A view model with no matching view name is skipped silently. It gets no mapping
                // from this loop.
                if (viewTypes.TryGetValue(modelType.Key, out Type viewType))
                    container.Add(modelType.Value, viewType);
            }

            return (IMvxAndroidViewsContainer)container;
        }
        /// <summary>
        /// Resolves IMvxApplication from the container, so it only works once the application has
        /// been registered there. It returns the application's assembly and the core view-model
        /// assembly, in that order.
        /// </summary>
        public override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            var viewModelsAssembly = Mvx.IoCProvider.Resolve<IMvxApplication>().GetType().GetTypeInfo().Assembly;
            var coreAssembly = typeof(SplashScreenViewModel).Assembly;

            // If both lookups give the same assembly, it appears twice in the array.
            var toReturn = new Assembly[] { viewModelsAssembly, coreAssembly };
            return toReturn;                              // provide both the standard Core assembly and the Workflow assembly for routing requests for view models
        }

        /// <summary>
        /// Both overrides replace MvvmCross logging with the nested classes below, which feed into
        /// DortaRia logging.
        /// </summary>
        protected override Microsoft.Extensions.Logging.ILoggerProvider CreateLogProvider() => new LoggerProvider();
        protected override Microsoft.Extensions.Logging.ILoggerFactory CreateLogFactory() => new LoggerFactory();


        // forwarding MvvmCross internal logging to DortaRia logging
        public class LoggerProvider : Microsoft.Extensions.Logging.ILoggerProvider
        {
            public void Dispose() { }
            /// <summary>
            /// The category name is ignored; each call returns a new Logger with identical
            /// behaviour.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger CreateLogger(string categoryName)
            {
                return new Logger();
            }
        }
        /// <summary>
        /// Like the provider, this factory hands out a fresh Logger for any category.
        /// </summary>
        public class LoggerFactory : Microsoft.Extensions.Logging.ILoggerFactory
        {
            public void Dispose() { }
            public Microsoft.Extensions.Logging.ILogger CreateLogger(string categoryName)
            {
                return new Logger();
            }
            /// <summary>
            /// Providers passed in are discarded, so nothing besides Logger ever receives MvvmCross
            /// output.
            /// </summary>
            public void AddProvider(Microsoft.Extensions.Logging.ILoggerProvider provider)
            {
            }
        }
        /// <summary>
        /// Drops everything below Error and writes the rest as trace entries in DortaRia logging.
        /// </summary>
        public class Logger : Microsoft.Extensions.Logging.ILogger
        {
            /// <summary>
            /// The message text comes from the supplied formatter, and every entry gets the same
            /// "MvvmCross Error" prefix, including Critical ones.
            /// </summary>
            public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, Microsoft.Extensions.Logging.EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                if (IsEnabled(logLevel))
                    DortaRia.Common.MobileLogging.Log.Trace($"MvvmCross Error: {formatter(state, exception)}");
            }


            /// <summary>
            /// Only Error and Critical return true. Trace, Debug, Information, Warning and None are
            /// all filtered out.
            /// </summary>
            public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
            {
                return (logLevel == Microsoft.Extensions.Logging.LogLevel.Error
                        || logLevel == Microsoft.Extensions.Logging.LogLevel.Critical);
            }

            /// <summary>
            /// Returns null, so callers get no scope object to dispose.
            /// </summary>
            public IDisposable BeginScope<TState>(TState state)
            {
                // not supported
                return null;
            }
        }
    }
}
