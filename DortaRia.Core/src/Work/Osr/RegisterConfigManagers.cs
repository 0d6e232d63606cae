/*
 * Keeps register configurations' connection state current: RegisterConfigManager subscribes to the
 * measuring-system status event and sets IsConnected on every configuration with the reported
 * register id. RegisterInventoryConfigManager builds one numbered inventory configuration per
 * configured device, can be stored as JSON, and hands the RegisterConfig objects inside those
 * entries to its own RegisterConfigManager, so status events update exactly the objects it holds.
 * After loading from JSON it has no subscription until RegisterEventHandler is called; Dispose
 * ends the subscription.
 */
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using Newtonsoft.Json;

namespace DortaRia.Core.Work.Osr
{
    /// <summary>
    /// The configuration of each register in use, kept up to date from the register's status
    /// events while registered: a register counts as connected in every connected state.
    /// </summary>
    public class RegisterConfigManager : IDisposable
    {
        private IWorkContext _workContext;

        /// <summary>
        /// One configuration per measurement system whose device is not None, in settings order.
        /// </summary>
        public RegisterConfigManager(IWorkContext workContext)
            : this(workContext, Config.Settings.MeasurementSystemList.List
                .Where(m => m.Device != MeasurementSystemDevice.None)
                .Select(m => new RegisterConfig(m))
                .ToList())
        {
        }

        /// <summary>
        /// Uses the given list itself, so configurations owned by another object receive the status
        /// updates.
        /// </summary>
        internal RegisterConfigManager(IWorkContext workContext, List<RegisterConfig> registerConfigs)
        {
            RegisterConfigs = registerConfigs;
            RegisterEventHandler(workContext);
        }

        public List<RegisterConfig> RegisterConfigs { get; }

        internal void RegisterEventHandler(IWorkContext workContext)
        {
            // Unsubscribing first means a repeated call never leaves two subscriptions.
            Dispose();
            _workContext = workContext;
            _workContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received += OnStatus;
        }

        private void OnStatus(object sender, PpccEventArgs<EventMeasuringSystemStatus> args)
        {
            var status = args.PpccEvent.Status;
            // Every configuration with the reported id is updated; events for unknown ids change
            // nothing.
            foreach (var config in RegisterConfigs.Where(r => r.RegisterId == args.PpccEvent.MSysId))
                config.IsConnected = status >= StatusMeasuringSystem.Connected && status != StatusMeasuringSystem.PpccServiceNotExecuted
                                     && status != StatusMeasuringSystem.Kein;
        }

        public void Dispose()
        {
            // On the first RegisterEventHandler call there is no context yet, so nothing is
            // unsubscribed.
            if (_workContext?.DB?.PPCCManage != null)
                _workContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received -= OnStatus;
            _workContext = null;
        }
    }

    /// <summary>Which registers an OSR order uses, and for each the compartment and product it measures.</summary>
    public class RegisterInventoryConfigManager : IDisposable
    {
        [NonSerialized]
        private RegisterConfigManager _statusUpdates;

        /// <summary>
        /// For Json.NET only; leaves the status subscription empty until RegisterEventHandler runs.
        /// </summary>
        [JsonConstructor]
        private RegisterInventoryConfigManager()
        {
        }

        public RegisterInventoryConfigManager(IWorkContext workContext)
        {
            AllRegisterInventoryConfigs = Config.Settings.MeasurementSystemList.List
                .Where(m => m.Device != MeasurementSystemDevice.None)
                .Select((m, i) => new RegisterInventoryConfig(new RegisterConfig(m)) { SequenceNumber = i + 1 })
                .ToList();
            RegisterEventHandler(workContext);
        }

        /// <summary>
        /// The private setter lets Json.NET replace the initial empty list when loading.
        /// </summary>
        [JsonProperty]
        public List<RegisterInventoryConfig> AllRegisterInventoryConfigs { get; private set; } = new List<RegisterInventoryConfig>();

        public RegisterInventoryConfig GetConfigById(int registerId)
            => AllRegisterInventoryConfigs.FirstOrDefault(r => r.RegisterConfig.RegisterId == registerId);

        /// <summary>Connects the register status events, also after the OSR parameters were restored.</summary>
        public void RegisterEventHandler(IWorkContext workContext)
        {
            _statusUpdates?.Dispose();
            // Passes the very RegisterConfig objects of the stored entries, so their IsConnected
            // follows the status events.
            _statusUpdates = new RegisterConfigManager(workContext, AllRegisterInventoryConfigs.Select(r => r.RegisterConfig).ToList());
        }

        /// <summary>
        /// Ends only the status subscription; the configurations stay as they are.
        /// </summary>
        public void Dispose() => _statusUpdates?.Dispose();
    }
}
