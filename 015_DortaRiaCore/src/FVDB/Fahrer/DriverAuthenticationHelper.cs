using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Utils.pcControls;

namespace DortaRia.Core.FVDB.Fahrer
{
    /// <summary>The result of a driver check that means the driver passed.</summary>
    public static class DriverAuthenticationCheckResult
    {
        public const LoginResult Success = LoginResult.Ok;
    }

    /// <summary>
    /// Checks a driver who signs in or authorizes: the password and validity from tFahrer, and
    /// finds drivers by the text typed into the driver field.
    /// </summary>
    public class DriverAuthenticationHelper
    {
        private readonly IWorkContext _workContext;

        public DriverAuthenticationHelper(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        private (string password, DateTime? validDate)? LoadDriver(int driverId)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(_workContext.DB.GetDBConnection()))
            {
                select.SELECT(tFahrer.passwd, tFahrer.validDate);
                select.WHERE().EQUAL(tFahrer.id, driverId);
                using (var reader = select.Do())
                {
                    if (!reader.Read())
                        return null;
                    var validDate = reader.GetDateTimeOrDBNull(tFahrer.validDate);
                    return (reader.GetString(tFahrer.passwd, ""), validDate is DateTime d ? d : (DateTime?)null);
                }
            }
        }

        /// <summary>A driver without a password passes with any input; otherwise the input must match.</summary>
        public LoginResult CheckPassword(FahrerInfo driver, string password)
        {
            if (driver == null)
                return LoginResult.InvalidDriver;
            var stored = LoadDriver(driver.ID);
            if (stored == null)
                return LoginResult.InvalidDriver;
            if (string.IsNullOrEmpty(stored.Value.password) || stored.Value.password == (password ?? ""))
                return LoginResult.Ok;
            _workContext.StatusBar?.SetStatusText(Dortaria.TextMessage.TextMsgNg.PasswortFalsch);
            return LoginResult.InvalidPassword;
        }

        /// <summary>
        /// A driver whose validity date has passed is locked; at sign-in the device's date must
        /// not lie before the newest date in the data.
        /// </summary>
        public LoginResult CheckDriverBlocked(FahrerInfo driver, bool login = false)
        {
            if (driver == null)
                return LoginResult.InvalidDriver;
            var stored = LoadDriver(driver.ID);
            if (stored == null)
                return LoginResult.InvalidDriver;
            if (stored.Value.validDate != null && stored.Value.validDate.Value.Date < DateTime.Today)
                return LoginResult.UserLocked;
            if (login && DateTime.Now.Date < _workContext.DB.getHighestDBDate().Date)
                return LoginResult.InvalidSystemDate;
            return LoginResult.Ok;
        }

        /// <summary>The driver whose number or name is the text, when exactly one is.</summary>
        public ComboBoxItem<FahrerInfo> TryToMatchAutoCompleteTextToSingleDriver(string text, List<ComboBoxItem<FahrerInfo>> drivers)
        {
            if (string.IsNullOrWhiteSpace(text) || drivers == null)
                return null;
            text = text.Trim();
            var matches = drivers.Where(d => string.Equals(d.Number, text, StringComparison.OrdinalIgnoreCase) ||
                                             string.Equals(d.Title, text, StringComparison.OrdinalIgnoreCase) ||
                                             string.Equals(d.ToString(), text, StringComparison.OrdinalIgnoreCase)).ToList();
            return matches.Count == 1 ? matches[0] : null;
        }

        /// <summary>The drivers whose number starts with the text or whose name contains it; all for an empty text.</summary>
        public List<ComboBoxItem<FahrerInfo>> UpdateAutoCompleteSuggestions(string text, List<ComboBoxItem<FahrerInfo>> drivers)
        {
            if (drivers == null)
                return new List<ComboBoxItem<FahrerInfo>>();
            if (string.IsNullOrWhiteSpace(text))
                return drivers.ToList();
            text = text.Trim();
            return drivers.Where(d => (d.Number ?? "").StartsWith(text, StringComparison.OrdinalIgnoreCase) ||
                                      (d.Title ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }
    }
}
