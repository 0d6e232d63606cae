using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Utils.Serialization;
using DortaRia.Core.ViewContracts;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Core.Utils
{
    /// <summary>
    /// Keeps the work context and the screen on show in a file, so that after the app was ended
    /// the splash screen brings the driver back to where he was. A state written by another app
    /// version is thrown away.
    /// </summary>
    public static class ViewStateSaver
    {
        private class ViewState
        {
            public string AppVersion { get; set; }
            public string ViewModelType { get; set; }
            public WorkContext WorkContext { get; set; }
            /// <summary>The kept open OSR site, also on the stops, where the work context has none.</summary>
            public ViewContracts.Data.TourPosition OsrSite { get; set; }
        }

        private static readonly object FileLock = new object();

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ContractResolver = new ViewStateContractResolver { IgnoreSerializableInterface = false },
            Converters = { new DictionaryJsonConverter() },
        };

        private static string FilePath => Path.Combine(FvApplication.GetAppPath(), "viewstate.json");

        /// <summary>While a parent OSR order closes, the intermediate states are not kept.</summary>
        public static bool IsClosingParentOsrOrder { get; set; }

        public static bool IsClearLastViewRequired
        {
            get
            {
                lock (FileLock)
                {
                    if (!File.Exists(FilePath))
                        return false;
                    try
                    {
                        return (string)JObject.Parse(File.ReadAllText(FilePath))[nameof(ViewState.AppVersion)] != AppInformation.AppVersion;
                    }
                    catch (JsonException)
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the state with the given screen, else with the fragment on show, else (an activity screen such as
        /// Print sale in front of the main screen) with the screen kept before.
        /// </summary>
        public static void SaveViewState(Type viewModelType = null)
        {
            if (IsClosingParentOsrOrder || !UI.TryResolve(out IWorkContext wc) || !(wc is WorkContext context) || context.IsTestbed)
                return;

            lock (FileLock)
            {
                try
                {
                    var state = new ViewState
                    {
                        AppVersion = AppInformation.AppVersion,
                        ViewModelType = (viewModelType ?? context.CurrentlyShownFragmentViewModel)?.AssemblyQualifiedName
                                        ?? (File.Exists(FilePath) ? (string)JObject.Parse(File.ReadAllText(FilePath))[nameof(ViewState.ViewModelType)] : null),
                        WorkContext = context,
                        OsrSite = ViewContracts.Data.TourPositionsLoader.KeptOsrSite(context),
                    };
                    var tempFile = FilePath + ".tmp";
                    File.WriteAllText(tempFile, JsonConvert.SerializeObject(state, Settings));
                    File.Move(tempFile, FilePath, true);
                }
                catch (Exception e)
                {
                    Log.Error(e, "ViewStateSaver.SaveViewState");
                }
            }
        }

        /// <summary>Keeps the state with the tour screen, or the depot menu where tours are off.</summary>
        public static void SaveViewStateTourOrDepotMenu()
        {
            var toursDisabled = UI.TryResolve(out IWorkContext wc)
                                && wc.DB?.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.ToursDisabled) == true;
            SaveViewState(toursDisabled ? typeof(IDepotMenuViewModel) : typeof(ITourViewModel));
        }

        public static void DeleteViewState()
        {
            lock (FileLock)
            {
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
            }
        }

        /// <summary>
        /// Restores the kept work context and opens the main menu on the kept screen;
        /// restoredAction then ends the caller (the splash screen).
        /// </summary>
        public static LoadViewStateResult LoadViewState(Action restoredAction)
        {
            ViewState state;
            lock (FileLock)
            {
                if (!File.Exists(FilePath))
                    return LoadViewStateResult.NoSavedView;
                try
                {
                    state = JsonConvert.DeserializeObject<ViewState>(File.ReadAllText(FilePath), Settings);
                    if (state?.WorkContext?.DB == null)
                        throw new InvalidDataException("The kept view state has no work context");
                }
                catch (Exception e)
                {
                    Log.Error(e, "ViewStateSaver.LoadViewState");
                    File.Delete(FilePath);
                    return LoadViewStateResult.NotSuccessful;
                }
            }

            state.WorkContext.CurrentlyShownFragmentViewModel = state.ViewModelType == null ? null : Type.GetType(state.ViewModelType);
            // A tour closed on its print message comes back on the tour list, as after the message.
            if (state.WorkContext.CurrentlyShownFragmentViewModel == typeof(ViewModels.TourViewModel)
                && new Tour.TourStateDb(state.WorkContext).IsTourClosed(state.WorkContext.GetViewParameter<ViewContracts.Data.Tour>(ViewParameter.Tour).Id))
                state.WorkContext.CurrentlyShownFragmentViewModel = null;
            UI.Register(new ViewableAppStates());
            UI.Register<IWorkContext>(state.WorkContext);
            // The customer's photos were read while the work context was restored, before it was registered, so none were found.
            state.WorkContext.GetViewParameterOrDefault<Work.Customer>(ViewParameter.Customer)?.ImageManager?.Refresh();
            // The stops keep the OSR site's refuelled lines, as the running app keeps its loaded stops.
            if ((state.WorkContext.GetViewParameterOrDefault<ViewContracts.Data.TourPosition>(ViewParameter.OsrTourPosition) ?? state.OsrSite) is { } site)
                ViewContracts.Data.TourPositionsLoader.KeepOsrSite(state.WorkContext, site);
            if (new FVDB.ShortMessages.ShortMessageDB().ShortMessageExists())
                FvRegistry.Resolve<Forms.MessageNotify.IShortmessageShow>().NewMessagesAvailable();
            UI.ShowViewModel<IMainMenuViewModel>();
            restoredAction?.Invoke();
            return LoadViewStateResult.Successful;
        }

        /// <summary>Register deliveries change the work context, so the state is kept when they arrive.</summary>
        public static void RegisterToEvents(PPCCManager ppccManager)
        {
            ppccManager.GetEventHandle<EventMeasuringSystemAddOrders>().Received += (sender, args) => SaveViewState();
        }
    }
}
