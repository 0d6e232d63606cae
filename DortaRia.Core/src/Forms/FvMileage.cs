using Dortaria.TextMessage;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.Forms
{
    /// <summary>The odometer reading at login and logout, and the questions around entering it.</summary>
    public static class FvMileage
    {
        /// <summary>
        /// Hands on the current reading of the vehicle; the reading may only be changed by hand
        /// when it is not taken from outside (the vehicle's own system).
        /// </summary>
        public static void GetMileageForLoginOrLogout(Action<decimal> setMileage, Action<bool> setEditable, IWorkContext workContext)
        {
            setMileage?.Invoke(workContext.DB.gpsDB.GetKMStand());
            setEditable?.Invoke(workContext.DB.svz.KMStandTyp != AskForMileage.StoreFromExternal);
        }

        /// <summary>Asks for the reading, starting from the current one; false when the driver cancels.</summary>
        public static bool ShowMileageDialog(IWorkContext workContext, out decimal mileage)
        {
            mileage = workContext.DB.gpsDB.GetKMStand();
            return UI.ShowMileageDialog(ref mileage) && ConfirmIfLower(workContext, mileage);
        }

        /// <summary>A reading lower than the last one must be confirmed; any other reading is taken as it is.</summary>
        public static DialogResult ShowConfirmNewMileageLowerThanLastMileageDialog(IWorkContext workContext, decimal newMileage)
            => newMileage >= workContext.DB.gpsDB.GetKMStand()
                ? DialogResult.Yes
                : FVMsgBox.ShowMsg(TextMsgNg.Mileage_ConfirmNewMilageIsLower_Message, TextMsgNg.Mileage_ConfirmNewMilageIsLower_Title,
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);

        private static bool ConfirmIfLower(IWorkContext workContext, decimal mileage)
            => ShowConfirmNewMileageLowerThanLastMileageDialog(workContext, mileage) == DialogResult.Yes;
    }

    /// <summary>Program errors shown to the driver.</summary>
    public static class ProgramError
    {
        public static void ShowMsg(string message) => FVMsgBox.ShowMsg(message, TextMsgNg.Message_Error);

        public static void LogAndShowMsg(Exception exception, string where)
        {
            Common.MobileLogging.Log.Error(exception, where);
            ShowMsg(exception.Message);
        }
    }
}
