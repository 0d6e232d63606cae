using System.Globalization;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Utils
{
    /// <summary>
    /// The first error found while the program starts (database, settings, PPCC); the splash screen
    /// shows it. Later errors do not replace it.
    /// </summary>
    public static class ProgramStartErrorCodes
    {
        public class ErrorCode
        {
            public ErrorCode(int id, string name, string detail = null)
            {
                Id = id;
                Name = name;
                Detail = detail;
            }

            public int Id { get; }
            public string Name { get; }
            public string Detail { get; }

            public override string ToString() =>
                string.IsNullOrEmpty(Detail) ? $"{Id}: {Name}" : $"{Id}: {Name} ({Detail})";
        }

        private static readonly object Lock = new object();

        public static ErrorCode CurrentErrorCode { get; private set; }

        public static ErrorCode DatabaseNotInitialized(string detail) => new ErrorCode(20, nameof(DatabaseNotInitialized), detail);
        public static ErrorCode DbImportNotInitialized => new ErrorCode(21, nameof(DbImportNotInitialized));
        /// <summary>The database could not be opened; deleting it and loading it again can help.</summary>
        public static ErrorCode ErrorOpeningDatabase(string detail) => new ErrorCode(22, nameof(ErrorOpeningDatabase), detail);
        public static ErrorCode ErrorOpeningImageDatabase(string detail) => new ErrorCode(23, nameof(ErrorOpeningImageDatabase), detail);
        public static ErrorCode ErrorLoadingActiveData(string detail) => new ErrorCode(24, nameof(ErrorLoadingActiveData), detail);
        public static ErrorCode ErrorLoadingDbVariables(string detail) => new ErrorCode(25, nameof(ErrorLoadingDbVariables), detail);
        public static ErrorCode ErrorLoadingSvzValues(string detail) => new ErrorCode(26, nameof(ErrorLoadingSvzValues), detail);
        public static ErrorCode PpccSettingsAreNull => new ErrorCode(27, nameof(PpccSettingsAreNull));

        public static void Clear()
        {
            lock (Lock)
                CurrentErrorCode = null;
        }

        /// <summary>Keeps the error unless an earlier one is set; true if it was kept.</summary>
        public static bool SetCurrentIfNull(ErrorCode errorCode)
        {
            lock (Lock)
            {
                if (CurrentErrorCode != null)
                    return false;
                CurrentErrorCode = errorCode;
                return true;
            }
        }

        public static void SetCurrentIfNullAndReportError(ErrorCode errorCode)
        {
            if (SetCurrentIfNull(errorCode))
                Log.Error(new System.Exception("Program start error " + errorCode));
        }

        public static void SetCurrentIfNullAndReportConfigError(ErrorCode errorCode)
        {
            if (SetCurrentIfNull(errorCode))
                Log.Event("ProgramStartConfigError", "error", errorCode.ToString());
        }

        public static string CreateErrorMessage() => string.Format(CultureInfo.CurrentCulture, "Error {0}", CurrentErrorCode);

        public static string CreateWarningMessage() => string.Format(CultureInfo.CurrentCulture, "Warning {0}", CurrentErrorCode);
    }

    public static class Utils
    {
        /// <summary>Deletes every file and folder inside the folder, keeping the folder.</summary>
        public static void ClearDir(string path)
        {
            var dir = new DirectoryInfo(path);
            if (!dir.Exists)
                return;
            foreach (var file in dir.GetFiles())
                file.Delete();
            foreach (var sub in dir.GetDirectories())
                sub.Delete(true);
        }

        /// <summary>The app's texts are shown in this language from now on.</summary>
        public static void SetTextMsgCultureInfo(CultureInfo cultureInfo)
        {
            Dortaria.TextMessage.TextMsgNg.Culture = cultureInfo;
        }

        public static int boolToInt(bool value) => value ? 1 : 0;

        /// <summary>Fahrenheit where the culture measures in US units, Celsius elsewhere.</summary>
        public static string GetTemperatureUnitForCurrentCulture()
        {
            var region = new RegionInfo(CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name).Name : "en-US");
            return region.IsMetric ? "°C" : "°F";
        }
    }
}
