using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Forms;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Fahrer
{
    /// <summary>The result of a driver check that went through.</summary>
    public static class DriverAuthenticationCheckResult
    {
        public const LoginResult Success = LoginResult.Ok;
    }

    /// <summary>
    /// Driver sign-in checks shared by the login and the supervisor authorization: finding the
    /// driver from the typed text, the password (tFahrer.passwd) and the validity (tFahrer.validDate).
    /// </summary>
    public class DriverAuthenticationHelper
    {
        private readonly IWorkContext _workContext;

        public DriverAuthenticationHelper(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>The driver whose name or number is the text, or the only one containing it; else null.</summary>
        public ComboBoxItem<FahrerInfo> TryToMatchAutoCompleteTextToSingleDriver(string text, List<ComboBoxItem<FahrerInfo>> drivers)
        {
            if (string.IsNullOrWhiteSpace(text) || drivers == null)
                return null;
            text = text.Trim();
            var exact = drivers.Where(d => Equals(d.Item?.Name, text) || Equals(d.Item?.Nr, text) || Equals(d.ToString(), text)).ToList();
            if (exact.Count == 1)
                return exact[0];
            var matching = UpdateAutoCompleteSuggestions(text, drivers);
            return matching.Count == 1 ? matching[0] : null;

            static bool Equals(string a, string b) => string.Equals(a?.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The drivers whose name or number contains the text (all for no text).</summary>
        public List<ComboBoxItem<FahrerInfo>> UpdateAutoCompleteSuggestions(string text, List<ComboBoxItem<FahrerInfo>> drivers)
        {
            if (drivers == null)
                return new List<ComboBoxItem<FahrerInfo>>();
            if (string.IsNullOrWhiteSpace(text))
                return drivers.ToList();
            text = text.Trim();
            return drivers.Where(d => Contains(d.Item?.Name) || Contains(d.Item?.Nr) || Contains(d.Title)).ToList();

            bool Contains(string value) => value?.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>A driver without a password signs in without one; a wrong one is reported in the status bar.</summary>
        public LoginResult CheckPassword(FahrerInfo driver, string password)
        {
            if (driver == null)
                return LoginResult.InvalidDriver;
            var stored = ReadDriver(driver.ID).password;
            if (string.IsNullOrEmpty(stored) || string.Equals(stored, password ?? string.Empty, StringComparison.Ordinal))
                return LoginResult.Ok;
            _workContext.StatusBar?.SetStatusText(TextMsgNg.PasswortFalsch);
            return LoginResult.InvalidPassword;
        }

        public LoginResult CheckDriverBlocked(FahrerInfo driver) => CheckDriverBlocked(driver, false);

        /// <summary>A driver whose validity date has passed is locked; showMessage tells the driver so.</summary>
        public LoginResult CheckDriverBlocked(FahrerInfo driver, bool showMessage)
        {
            if (driver == null)
                return LoginResult.InvalidDriver;
            var validDate = ReadDriver(driver.ID).validDate;
            if (validDate == null || validDate.Value.Date >= DateTime.Today)
                return LoginResult.Ok;
            if (showMessage)
                FVMsgBox.ShowMsg(TextMsgNg.BenutzerGesperrt, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            else
                _workContext.StatusBar?.SetStatusText(TextMsgNg.BenutzerGesperrt);
            return LoginResult.UserLocked;
        }

        private (string password, DateTime? validDate) ReadDriver(int driverId)
        {
            try
            {
                using (var select = new SQL.SQLSelect(_workContext.DB.GetDBConnection()))
                {
                    select.SELECT(tFahrer.passwd, tFahrer.validDate);
                    select.WHERE().EQUAL(tFahrer.id, driverId);
                    using (var reader = select.Do())
                    {
                        if (!reader.Read())
                            return (null, null);
                        var validDate = reader.GetDateTime(tFahrer.validDate);
                        return (reader.GetString(tFahrer.passwd, null), validDate == DateTime.MinValue ? null : validDate);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return (null, null);
            }
        }
    }
}
