using Dortaria.TextMessage;
using DortaRia.Core.Compartments;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Forms;

namespace DortaRia.Core.Messsystem.CompartmentData
{
    /// <summary>The trailers attached to this vehicle, and those also set up on another vehicle.</summary>
    public class TrailerStates : IDisposable
    {
        private readonly IWorkContext _workContext;
        private List<string> _conflicts = new List<string>();

        public TrailerStates(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>Looks for attached trailers another device has attached as well; shows them when asked.</summary>
        public void CheckCurrentAttachedTrailerStates(bool showConflicts)
        {
            var deviceId = FvRegistry.Resolve<KfzDeviceInfo>().DeviceID;
            var conflicts = new List<string>();
            foreach (var trailer in TrailerInfoDb.LoadTrailers())
            {
                using (var select = new SQLSelect(_workContext.DB.getDBConnection()))
                {
                    select.SELECT(tDeviceTrailerSetup.deviceID);
                    select.WHERE().EQUAL(tDeviceTrailerSetup.trailerKfzID, trailer.TrailerVehicleId).AND().NOTEQUAL(tDeviceTrailerSetup.deviceID, deviceId);
                    if (select.ExecuteCount() > 0)
                        conflicts.Add(string.IsNullOrEmpty(trailer.LicensePlate) ? trailer.VehicleNr : trailer.LicensePlate);
                }
            }
            _conflicts = conflicts;
            if (showConflicts)
                ShowAttachedTrailerConflictsIfAny();
        }

        /// <summary>Tells the driver about each trailer found attached to another vehicle, off the UI thread.</summary>
        public void ShowAttachedTrailerConflictsIfAny()
        {
            var conflicts = _conflicts.ToList();
            if (conflicts.Count == 0)
                return;
            Task.Run(() =>
            {
                foreach (var trailer in conflicts)
                    FVMsgBox.ShowMsg(string.Format(TextMsgNg.Message_TrailerAttachedToOtherVehicles, trailer), TextMsgNg.Warning_Title);
            });
        }

        public void Dispose() => _conflicts.Clear();
    }

    /// <summary>The stock on the trailers of the vehicle; set up with the work context.</summary>
    public class TrailerInventory : IDisposable
    {
        private IWorkContext _workContext;

        public TrailerInventory(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        public void Dispose() => _workContext = null;
    }

    /// <summary>Image helper of the work context.</summary>
    public class ImgHelper
    {
    }
}
