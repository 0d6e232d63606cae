using DortaRia.Core.Assessment;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ToolBar
{
    /// <summary>Which action bar entries the core screens offer, from the device settings.</summary>
    public static class ActionBarHelper
    {
        private static SVZ Svz => UI.IsWorkContextInitialized(out var wc) ? wc.DB.svz : null;

        public static bool IsTourPrintVisible() => (Svz?.TourPrintOptions ?? TourPrintOption.None) != TourPrintOption.None;

        public static bool IsAssessmentVisible() => Svz?.GeneralAssessments.Any() == true;

        /// <summary>The name of the general assessment when there is exactly one, else the given text.</summary>
        public static string GetAssessmentButtonText(string defaultText)
        {
            var forms = Svz?.GeneralAssessments;
            if (forms?.Count != 1)
                return defaultText;
            var name = AssessmentDb.LoadAssessmentName(forms[0]);
            return string.IsNullOrWhiteSpace(name) ? defaultText : name;
        }

        public static bool IsTrailerSwapVisible(AllowTrailerSwap where)
            => where != AllowTrailerSwap.Never && Svz?.GetEnum(SvzValues.AllowTrailerSwap, AllowTrailerSwap.Never).HasFlag(where) == true;
    }

    public static class ActionBarDriverTimeLogHelper
    {
        /// <summary>
        /// Hides the time log menu without time management; the refuel entry also needs a time
        /// definition for refuelling.
        /// </summary>
        public static void HideSubMenu(IWorkContext workContext, DriverTimeLogToolbarVisibility visibility)
        {
            var timeManagement = workContext.DB.svz.UsingTimeManagement;
            visibility.IsVisible = timeManagement;
            visibility.IsBreakVisible = timeManagement;
            visibility.IsRefuelVisible = timeManagement
                                         && workContext.DB.timeDB.GetDefaultZeitID(Common.DB.Enums.ZeiterfassungTyp.Tanken) > 0;
        }
    }
}
