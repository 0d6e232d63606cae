/*
 * Asks measuring registers for their compartment levels and books the differences against the
 * device's stock. The manager creates requests for registers that support the feature and keeps
 * them in a shared list until they finish. Each request subscribes to the shared event handle and
 * sends one call per register. It books the answers whose task ids it owns, then unsubscribes and
 * removes itself through the finished callback. The list and the pending set are each locked
 * because answers arrive on other threads.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem.CompartmentData
{
    /// <summary>The compartment data requests running; the work context asks every few minutes.</summary>
    public class GlobalCompartmentDataManager
    {
        private readonly IWorkContext _workContext;

        public GlobalCompartmentDataManager(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>
        /// Locked on itself. A request stays here from Create until its RequestCompartmentData has
        /// finished.
        /// </summary>
        public List<CompartmentDataRequest> Instances { get; } = new List<CompartmentDataRequest>();

        /// <summary>A new request; null when no register reports compartment levels, unless forced.</summary>
        public CompartmentDataRequest Create(bool force)
        {
            // Only registers with a device set that report SupportsGetCompartmentData take part.
            var registers = Config.Settings.MeasurementSystemList.List
                .Where(m => m.Device != MeasurementSystemDevice.None
                            && _workContext.DB.PPCCManage.HasRegisterFeature(m.Id, RegisterFeature.SupportsGetCompartmentData))
                .Select(m => m.Id)
                .ToList();
            // A forced request with no registers still runs. It finds nothing pending and finishes
            // as soon as it is started.
            if (registers.Count == 0 && !force)
                return null;

            var request = new CompartmentDataRequest(_workContext, registers, r =>
            {
                lock (Instances)
                    Instances.Remove(r);
            });
            lock (Instances)
                Instances.Add(request);
            return request;
        }
    }

    /// <summary>
    /// Asks the registers for the level of each compartment and books the difference to the
    /// device's own level as a correction by the register.
    /// </summary>
    public class CompartmentDataRequest
    {
        private readonly IWorkContext _workContext;
        private readonly List<int> _registers;
        private readonly Action<CompartmentDataRequest> _finished;
        /// <summary>
        /// Task ids of calls sent and not yet answered. A call returning 0 or less is never added
        /// here.
        /// </summary>
        private readonly HashSet<int> _pendingTasks = new HashSet<int>();

        public CompartmentDataRequest(IWorkContext workContext, List<int> registers, Action<CompartmentDataRequest> finished)
        {
            _workContext = workContext;
            _registers = registers;
            _finished = finished;
        }

        private PpccEventHandle<EventMeasuringSystemGetCompartmentData> Handle =>
            _workContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemGetCompartmentData>();

        public void RequestCompartmentData()
        {
            // Subscribing before sending means an answer that arrives during the loop is not
            // missed.
            Handle.Received += OnCompartmentData;
            foreach (var register in _registers)
            {
                var taskId = _workContext.DB.PPCCManage.GetCompartmentData(register);
                if (taskId > 0)
                    lock (_pendingTasks)
                        _pendingTasks.Add(taskId);
            }
            // Covers the case where no register accepted a call, so the request still finishes.
            CheckFinished();
        }

        /// <summary>
        /// The handle is shared, so this handler sees every answer. Only removing one of this
        /// request's own task ids lets an answer through, and a repeated answer is therefore
        /// handled once.
        /// </summary>
        private void OnCompartmentData(object sender, PpccEventArgs<EventMeasuringSystemGetCompartmentData> args)
        {
            var data = args.PpccEvent;
            lock (_pendingTasks)
            {
                if (!_pendingTasks.Remove(data.TaskId))
                    return;
            }
            try
            {
                // An error answer books nothing but still counts as answered. An exception is
                // logged so that CheckFinished still runs.
                if (!data.Error)
                    BookDifferences(data.Compartments);
            }
            catch (Exception e)
            {
                Log.Error(e, "Compartment data of register " + data.MSysId);
            }
            CheckFinished();
        }

        /// <summary>
        /// Books the reported stock minus the device's compartment quantity. Example: the device
        /// holds 1000, the register reports 1200, and +200 is booked as CorrectionByRegister with
        /// an inventory of 1200. An unknown compartment counts as 0.
        /// </summary>
        private void BookDifferences(List<RegisterCompartment> compartments)
        {
            var info = CompartmentDb.LoadInventoryCompartments();
            var messSystemDb = new MessSystemDB(_workContext.DB);
            var ladung = _workContext.DB.GetLagerLadungDB();
            foreach (var reported in compartments)
            {
                var compartment = info.GetCompartment(reported.VehicleID, reported.CompartmentID);
                var current = compartment?.CompartmentQuantity ?? 0;
                if (reported.Stock == current)
                    continue;
                // The article is the first one matching the reported Artnr, else the compartment's
                // product, else 0.
                var artId = messSystemDb.GetArtList(reported.Artnr).FirstOrDefault()?.ArtID ?? compartment?.ProductId ?? 0;
                ladung.SetLagerstand(reported.Stock - current, artId, false, reported.RegisterReplyDate, 0, 0, 0, 0, 0, LadungTyp.CorrectionByRegister,
                    kfzId: reported.VehicleID, compartmentId: reported.CompartmentID, compartmentInventory: reported.Stock);
            }
        }

        /// <summary>
        /// Finishes only with no task pending: it unsubscribes, and the callback removes the
        /// request from the manager's list.
        /// </summary>
        private void CheckFinished()
        {
            lock (_pendingTasks)
            {
                if (_pendingTasks.Count > 0)
                    return;
            }
            Handle.Received -= OnCompartmentData;
            _finished(this);
        }
    }
}
