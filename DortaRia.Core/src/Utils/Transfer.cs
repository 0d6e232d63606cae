using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB.Export;
using DortaRia.Core.FVDB.Helper;
using Dortaria.TextMessage;

namespace DortaRia.Core.Utils
{
    /// <summary>
    /// The transfer at logout: the session is closed with the mileage, the day's data is exported
    /// and sent (full transfer), and then Reboot runs (cleanups, restart of the PPCC).
    /// </summary>
    public class Transfer
    {
        private readonly IWorkContext _workContext;

        public Transfer(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>Shows the progress, e.g. in the status bar.</summary>
        public Action<string> SetInfoText { get; set; }

        /// <summary>Runs after the transfer, whether or not it went through.</summary>
        public Action Reboot { get; set; }

        /// <summary>Returns the state the export reached.</summary>
        public ExportWorkingState StartTransfer(decimal loginMileage, decimal? logoutMileage, bool endOfSession,
            Func<IWorkContext, DateTime> getLogoutDateTime)
        {
            var state = ExportWorkingState.notStarted;
            try
            {
                SetInfoText?.Invoke(TextMsgNg.TagesendeWirdDurchgefuhrt);
                var db = _workContext.DB;
                var logoutTime = getLogoutDateTime?.Invoke(_workContext) ?? DateTime.Now;
                decimal mileage = logoutMileage ?? loginMileage;
                if (endOfSession)
                {
                    db.Session.SaveSession(null, SessionStatus.SessIsEnded, mileage, null, null, false, logoutTime, out _, null);
                }

                var workingDate = FvRegistry.Resolve<ActiveDataInfo>()?.WorkingDate ?? logoutTime.Date;
                state = new DBExportManager(db).LoadTransferManagement(ExportWorkingState.notStarted, mileage,
                    endOfSession ? SessionStatus.endSession : SessionStatus.SessIsStarted, false, workingDate,
                    endOfSession ? DBExportFile.SendeModi.VollTransfer : DBExportFile.SendeModi.LiveTransfer, false);
                SetInfoText?.Invoke(state == ExportWorkingState.readyForReset ? TextMsgNg.TagesendeWirdDurchgefuhrt : TextMsgNg.TagesendeFehler);
            }
            catch (Exception e)
            {
                Log.Error(e);
                SetInfoText?.Invoke(TextMsgNg.TagesendeFehler);
            }
            finally
            {
                Reboot?.Invoke();
            }

            return state;
        }
    }
}
