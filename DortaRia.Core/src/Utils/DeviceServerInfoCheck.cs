/*
 * Keeps the last device info event received from PPCC and persists it to a data file, so it is
 * available again after a restart. It compares that event's serial number, session start and sale
 * start with the device's own values. RegisterToEvents must run before any event is stored.
 * RequestRefreshFromServer asks PPCC to look for updates. PerformCheck may force a logout, and it
 * logs configuration assertions for each mismatch.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Core.Forms;
using Dortaria.TextMessage;
using DortaRia.Core.ViewContracts;
using System.Threading.Tasks;

namespace DortaRia.Core.Utils
{
    public static class DeviceServerInfoCheck
    {
        private static readonly JsonDataStore<EventDeviceServerInfo> Store = new JsonDataStore<EventDeviceServerInfo>("DeviceServerInfo.dat");
        public static EventDeviceServerInfo LastReceivedEvent { get; private set; }

        /// <summary>
        /// Field initializers run before this body, so Store exists when the saved event is read
        /// back on the first use of the class.
        /// </summary>
        static DeviceServerInfoCheck()
        {
            LastReceivedEvent = Store.Read();
        }

        public static void RegisterToEvents(PPCCManager ppccManager)
        {
            // Each call adds another subscription, so registering twice handles every event twice.
            ppccManager.GetEventHandle<EventDeviceServerInfo>().Received += HandleEvent;
        }

        public static void RequestRefreshFromServer()
        {
            var wc = UI.Resolve<IWorkContext>();
            wc.DB.PPCCManage.LookForUpdates();
        }

        public static void ClearLastReceivedEvent()
        {
            // The stored file and LastReceivedEvent are both cleared.
            Store.Clear();
            LastReceivedEvent = null;
        }

        private static void HandleEvent(object sender, PpccEventArgs<EventDeviceServerInfo> args)
        {
            // Each new event replaces the previous one in memory and on disk straight away.
            LastReceivedEvent = args.PpccEvent;
            Store.Save(LastReceivedEvent);
        }

        /// <summary>
        /// True only when both serials are non-blank and differ ignoring case; for example, "AB12"
        /// and "ab12" match. A blank serial on either side never counts as a mismatch. ConfigAssert
        /// receives the negated flag, so it is passed false exactly when the serials differ.
        /// </summary>
        public static bool CheckIfDeviceSerialDiffersFromRegisteredSerial()
        {
            var deviceSerial = AppInformation.DeviceSerialNumber;
            var serverSerial = LastReceivedEvent?.Serial;
            var hasError =
                !string.IsNullOrWhiteSpace(deviceSerial)
                && !string.IsNullOrWhiteSpace(serverSerial)
                && !deviceSerial.Equals(serverSerial, System.StringComparison.InvariantCultureIgnoreCase);
            Log.ConfigAssert(!hasError, $"Device serial number ({deviceSerial}) differs from serial number registered on the server ({serverSerial}).");
            return hasError;
        }

        public static void PerformCheckAsync(bool loggedIn)
        {
            // The task is not returned, so callers cannot wait for the check or observe its
            // exceptions.
            Task.Run(() => PerformCheck(loggedIn));
        }

        public static void PerformCheck(bool loggedIn)
        {
            // Takes a local copy so that an event arriving from HandleEvent during the check does
            // not change the values being compared.
            var deviceInfo = LastReceivedEvent;

            if (deviceInfo == null)
                return;

            // After logout the work context is registered as null, so a successful resolve can
            // still yield null.
            if (!UI.TryResolve<IWorkContext>(out var wc) || wc == null)
                return;

            // if not logged in, we may have screwed up the last registration date/session start on the server
            var performLogout = CheckIfDeviceSerialDiffersFromRegisteredSerial() && (wc.DB.svz.AllowDeviceChangeAtLogin || deviceInfo.LastRegistrationDate.HasValue);
            // When not logged in, no logout is shown, but the session and sale checks below still
            // run.
            if (performLogout && loggedIn)
            {
                FVMsgBox.ShowMsg(TextMsgNg.VehicleInstalledOnOtherDevice_ForceLogout_Message, TextMsgNg.VehicleInstalledOnOtherDevice_Title);
                UI.ShowViewModel<ILogoutViewModel>();
            }

            // The next session id is the current one plus one; for example, 41 becomes 42. A
            // result of 1 means the current id was 0, and then the stored session start of the
            // device row is used instead.
            var deviceSessionStart = wc.DB.GetSessID() + 1;
            if (deviceSessionStart == 1)
                deviceSessionStart = GetDeviceValue(wc, tDevice.sessStart);
            Log.ConfigAssert(deviceSessionStart >= deviceInfo.SessionStart, $"The session start on the server is higher than on the tablet ({deviceInfo.SessionStart} > {deviceSessionStart})!");

            var deviceSaleStart = GetDeviceValue(wc, tDevice.verkStart);
            Log.ConfigAssert(deviceSaleStart >= deviceInfo.SaleStart, $"The sale start on the server is higher than on the tablet ({deviceInfo.SaleStart} > {deviceSaleStart})!");
        }

        /// <summary>
        /// Reads one column of this device's row. A missing row or a null value becomes 0, which
        /// fails the assertions whenever the server value is positive.
        /// </summary>
        private static int GetDeviceValue(IWorkContext wc, tDevice value)
        {
            var deviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();

            using var sql = new SQLSelect(wc.DB.getDBConnection());
            sql.SELECT(
                value
            );
            sql.WHERE().EQUAL(tDevice.id, deviceInfo.DeviceID);
            return sql.ExecuteScalar<int>().GetValueOrDefault();
        }
    }
}
