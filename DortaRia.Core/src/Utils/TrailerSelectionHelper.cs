/*
 * Manages which trailers are attached to this device. Every attach or detach goes through
 * SetTrailer, which inserts or deletes a tDeviceTrailerSetup row and appends a
 * tDeviceTrailerSetupLog entry in one transaction. AddTrailer and RemoveTrailer drive this from a
 * vehicle selection dialog. CheckAndProcessPlannedTrailers replaces the attached set with a tour's
 * plan. Candidate trailers are the vehicles of the trailer build type, other than the device's own
 * vehicle. Sequence numbers order the attached trailers, starting at 1.
 */
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.Utils
{
    /// <summary>Attaching trailers to the vehicle and detaching them (tDeviceTrailerSetup, logged in tDeviceTrailerSetupLog).</summary>
    public class TrailerSelectionHelper
    {
        private readonly IWorkContext _workContext;
        /// <summary>
        /// In swap mode AddTrailer also lists the attached trailers, pre-ticked, and detaches the
        /// ones the driver unticks.
        /// </summary>
        private readonly bool _isTrailerSwap;
        private readonly bool _reloadListAfterQuittingCompartment;

        public TrailerSelectionHelper(IWorkContext workContext, bool isTrailerSwap = false, bool reloadListAfterQuittingCompartment = true)
        {
            _workContext = workContext;
            _isTrailerSwap = isTrailerSwap;
            _reloadListAfterQuittingCompartment = reloadListAfterQuittingCompartment;
        }

        /// <summary>
        /// This is read on every use, so each row gets the device id that is current at that
        /// moment.
        /// </summary>
        private int DeviceId => FvRegistry.Resolve<KfzDeviceInfo>().DeviceID;

        /// <summary>True while a sale, a loading or an OSR delivery is not finished.</summary>
        public bool HasPendingTransaction()
            => _workContext.TempVerkauf?.IsInUse() == true || _workContext.TM?.Beladung?.IsInUse == true || _workContext.Osr?.DeliveryIsInProgress == true;

        /// <summary>Lets the driver pick trailers not attached yet and attaches them after the inspection the settings ask for;
        /// a swap lists the attached ones too, ticked, and detaches those the driver unticks.</summary>
        public void AddTrailer()
        {
            // Ids of the trailers attached now. They are used both to filter the candidates and to
            // preselect them.
            var attached = TrailerInfoDb.LoadTrailers().Select(t => t.TrailerVehicleId).ToHashSet();
            // Without swap mode only unattached trailers are offered. In swap mode every trailer
            // is offered.
            var candidates = CompartmentDb.LoadVehicles(LoadTrailerVehicleIds().Where(id => _isTrailerSwap || !attached.Contains(id)));
            // Only the attached trailers get ticked, and these are among the candidates only in
            // swap mode.
            candidates.ForEach(t => t.IsSelected = attached.Contains(t.VehicleId));
            // The list is empty when every trailer is already attached or none exists. The driver
            // is told and nothing changes.
            if (candidates.Count == 0)
            {
                FVMsgBox.ShowMsg(TextMsgNg.Compartment_AddTrailer_NoMoreTrailers, TextMsgNg.Compartment_AddTrailer_DialogTitle);
                return;
            }

            List<CompartmentHolder> selected;
            using (var dialog = UI.Resolve<IVehicleSelectionDialog>())
            {
                dialog.InitDialog(candidates, _isTrailerSwap);
                selected = dialog.ShowDialog();
            }
            // A cancelled or empty pick leaves the setup unchanged, also in swap mode, so
            // unticking everything detaches nothing.
            if (selected == null || selected.Count == 0)
                return;

            // These are the attached trailers the driver unticked. Outside swap mode nothing is
            // detached.
            var detached = _isTrailerSwap ? attached.Where(id => selected.All(t => t.VehicleId != id)).ToList() : new List<int>();
            foreach (var id in detached)
                SetTrailer(id, 0, false);
            // The next places after the last trailer still attached, so a removal before does not give two trailers one place.
            var sequenceNo = TrailerInfoDb.LoadTrailers().Select(t => t.SequenceNo).DefaultIfEmpty().Max();
            // Picks that were already attached keep their row and place; only new ones are
            // inserted.
            selected = selected.Where(t => !attached.Contains(t.VehicleId)).ToList();
            foreach (var trailer in selected)
                SetTrailer(trailer.VehicleId, ++sequenceNo, true);

            // The inspection covers only the newly attached trailers, and runs only when the
            // settings flag asks for it at adding.
            if (_workContext.DB.svz.ShowVehicleInspectionSafetyCheck.HasFlag(ShowVehicleInspectionType.AtAddingTrailer))
                UI.ShowVehicleInspectionSafetyCheck(null, selected.Select(t => t.VehicleId), ShowVehicleInspectionType.AtAddingTrailer);
            // This refresh runs on every path that gets past the empty pick, even when only
            // detaches happened.
            _workContext.TrailerState.CheckCurrentAttachedTrailerStates(true);
        }

        /// <summary>Lets the driver pick attached trailers and detaches them.</summary>
        public void RemoveTrailer()
        {
            // Only trailers attached now are listed.
            var attached = CompartmentDb.LoadVehicles(TrailerInfoDb.LoadTrailers().Select(t => t.TrailerVehicleId));
            List<CompartmentHolder> selected;
            using (var dialog = UI.Resolve<IVehicleSelectionDialog>())
            {
                dialog.InitDialog(attached, _isTrailerSwap);
                selected = dialog.ShowDialog();
            }
            // Unlike AddTrailer, an empty pick here shows a message.
            if (selected == null || selected.Count == 0)
            {
                FVMsgBox.ShowMsg(TextMsgNg.Compartment_RemoveTrailer_NoTrailerSelected, TextMsgNg.Compartment_RemoveTrailer_DialogTitle);
                return;
            }
            // No is the default button, so only an explicit Yes detaches.
            if (FVMsgBox.ShowMsg(TextMsgNg.Compartment_RemoveTrailer_Confirmation, TextMsgNg.Compartment_RemoveTrailer_DialogTitle,
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // A detach is logged with sequence 0. The remaining trailers keep their numbers, so
            // gaps can remain between them.
            foreach (var trailer in selected)
                SetTrailer(trailer.VehicleId, 0, false);
        }

        /// <summary>Attaches the trailers planned for the tour in place of the ones attached now.</summary>
        public void CheckAndProcessPlannedTrailers(int tourId)
        {
            // A tour without planned trailers leaves the current setup alone.
            var planned = TrailerInfoDb.LoadTourTrailers(tourId);
            if (planned.Count == 0)
                return;
            var attached = TrailerInfoDb.LoadTrailers().Select(t => t.TrailerVehicleId).ToList();
            var plannedIds = planned.OrderBy(t => t.SequenceNo).Select(t => t.TrailerVehicleId).ToList();
            // The attached ids, in the order LoadTrailers returns them, are compared element by
            // element with the plan sorted by SequenceNo. The same trailers in a different order
            // therefore count as a change.
            if (attached.SequenceEqual(plannedIds))
                return;
            // Everything is detached first so that the planned trailers can be renumbered from 1
            // without clashing with old places. Each step is logged with the tour id.
            foreach (var id in attached)
                SetTrailer(id, 0, false, tourId);
            // Example: a plan with sequence numbers 3 and 7 is attached at places 1 and 2.
            var sequenceNo = 0;
            foreach (var id in plannedIds)
                SetTrailer(id, ++sequenceNo, true, tourId);
        }

        /// <summary>
        /// Reads the ids of every trailer-type vehicle except the device's own vehicle, attached or
        /// not. Callers do the filtering.
        /// </summary>
        private List<int> LoadTrailerVehicleIds()
        {
            var ids = new List<int>();
            var truckId = FvRegistry.Resolve<KfzDeviceInfo>().KfzID;
            using (var select = new SQLSelect(_workContext.DB.getDBConnection()))
            {
                select.SELECT(tKFZ.id);
                select.WHERE().EQUAL(tKFZ.buildType, (int)KfzBuildType.Trailer).AND().NOTEQUAL(tKFZ.id, truckId);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        ids.Add(reader.GetInt32(tKFZ.id, 0));
                }
            }
            return ids;
        }

        /// <summary>
        /// Attaches (insert) or detaches (delete by device and trailer) one trailer and logs the
        /// change in the same transaction. A tourId of 0 is logged when the change does not come
        /// from a tour.
        /// </summary>
        private void SetTrailer(int trailerKfzId, int sequenceNo, bool attach, int tourId = 0)
        {
            var conn = _workContext.DB.getDBConnection();
            var sessId = _workContext.DB.gpsDB.SessID;
            using (var transaction = conn.BeginTransaction())
            {
                if (attach)
                {
                    using (var insert = new SqlInsert(conn, DBTables.tDeviceTrailerSetup))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tDeviceTrailerSetup.deviceID, DeviceId);
                        insert.Set(tDeviceTrailerSetup.trailerKfzID, trailerKfzId);
                        insert.Set(tDeviceTrailerSetup.sequenceNo, sequenceNo);
                        insert.SetCurrentDate(tDeviceTrailerSetup.changeDate);
                        insert.Run();
                    }
                }
                else
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        // This deletes every row for this trailer on this device, whatever its
                        // sequence number.
                        cmd.CommandText = $"DELETE FROM {DBTables.tDeviceTrailerSetup} WHERE {tDeviceTrailerSetup.deviceID} = @device AND {tDeviceTrailerSetup.trailerKfzID} = @trailer";
                        cmd.Parameters.Add(DbParameterFactory.Create("@device", DeviceId));
                        cmd.Parameters.Add(DbParameterFactory.Create("@trailer", trailerKfzId));
                        cmd.ExecuteNonQuery();
                    }
                }

                int logId;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Log ids are numbered per session as the highest id so far plus 1, starting
                    // at 1. Example: ids 1 to 4 already in this session give 5.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tDeviceTrailerSetupLog.id}), 0) + 1 FROM {DBTables.tDeviceTrailerSetupLog} WHERE {tDeviceTrailerSetupLog.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                    logId = Convert.ToInt32(cmd.ExecuteScalar());
                }
                using (var insert = new SqlInsert(conn, DBTables.tDeviceTrailerSetupLog))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tDeviceTrailerSetupLog.deviceID, DeviceId);
                    insert.Set(tDeviceTrailerSetupLog.sessID, sessId);
                    insert.Set(tDeviceTrailerSetupLog.id, logId);
                    insert.Set(tDeviceTrailerSetupLog.deviceDate, DateTime.Now);
                    insert.Set(tDeviceTrailerSetupLog.trailerKfzID, trailerKfzId);
                    insert.Set(tDeviceTrailerSetupLog.sequenceNo, sequenceNo);
                    insert.Set(tDeviceTrailerSetupLog.tourID, tourId);
                    // The log state records whether this call attached or detached the trailer.
                    insert.Set(tDeviceTrailerSetupLog.state, (int)(attach ? DeviceTrailerSetupLogState.Added : DeviceTrailerSetupLogState.Removed));
                    insert.Set(tDeviceTrailerSetupLog.skz, 0);
                    insert.SetCurrentDate(tDeviceTrailerSetupLog.changeDate);
                    insert.Run();
                }
                // If any step throws, Commit is not reached and disposing the transaction rolls
                // back both the setup change and the log entry.
                transaction.Commit();
            }
        }
    }
}
