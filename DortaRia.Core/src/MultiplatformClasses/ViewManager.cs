/*
 * Switches between the app's main views using a shared WorkContext: it resets the tour manager,
 * shows the tour list or a tour, closes an order and sets the UI language.
 */
using System.Globalization;
using DortaRia.Common.DB;
using DortaRia.Common.DB.Absence;
using DortaRia.Common.DB.Dispo;
using DortaRia.Core.Dialogs;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FormManager;
using DortaRia.Core.FVDB.BT;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Work;
using DortaRia.Core.Utils;
using DortaRia.Core.Tour;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.FVDB.BestellInfo;

namespace DortaRia.Core.MultiplatformClasses
{
    public class ViewManager : IViewManager
    {
        private readonly WorkContext _workContext;

        public ViewManager(WorkContext workContext)
        {
            _workContext = workContext;
        }

        public IWorkContext Context => _workContext;

        public void Reset()
        {
            _workContext.ResetTempVerkauf();
            Log.Trace("TourManagerSetNew");
            _workContext.TM = new TourManager(_workContext);
        }

        public void ShowTourList()
        {
            // The storno check runs before the null check, so it happens even when no TourManager
            // exists.
            StornoBeleg.ControllStornoBeleg(_workContext);
            if (_workContext.TM == null)
            {
                Log.Error("ShowTourList called but TourManager is null");
            }
            else
            {
                _workContext.TM.Break();
                UI.ShowTourList(_workContext);
            }
        }

        public void ShowTourOrCloseTourAndShowTourList()
        {
            ViewStateSaver.SaveViewStateTourOrDepotMenu();
            ITourManager tm = _workContext.TM;
            // tmCloseActiveTour decides the target: if the active tour closes, the tour list is
            // shown; otherwise the tour view is shown again.
            if (tm.tmCloseActiveTour(tm.TourID))
                ShowTourList();
            else
                UI.ShowTour(_workContext);
        }

        public void CloseBestellung(bool closingViaBurgerMenu)
        {
            // TM may be null here; the temporary sale data and the order-related view parameters
            // are cleared either way.
            _workContext.TM?.Break();
            _workContext.ResetTempVerkauf();
            _workContext.ViewParameters.Remove(ViewContracts.ViewParameter.Customer);
            _workContext.ViewParameters.Remove(ViewContracts.ViewParameter.LoadLocation);
            _workContext.ViewParameters.Remove(ViewContracts.ViewParameter.OrderActionTyp);
            // TourPosition is kept only when closing via the burger menu.
            if (!closingViaBurgerMenu)
                _workContext.ViewParameters.Remove(ViewContracts.ViewParameter.TourPosition);
            _workContext.DB.LiveDataSender?.AutoImportEnabled();
            // With a non-zero TourID the tour view is shown; with no TM or a TourID of 0 the tour
            // list is shown instead.
            if ((_workContext.TM?.TourID ?? 0) != 0)
                UI.ShowTour(_workContext);
            else
                ShowTourList();
        }

        public void SetGuiCultureInfo(string ciName, LocalizeDB localizeDb)
        {
            Utils.Utils.SetTextMsgCultureInfo(new CultureInfo(ciName));
            // The safety check is regenerated only when LoadCultureInfo reports success; the
            // language and speech settings are updated regardless.
            if (localizeDb.LoadCultureInfo())
            {
                _workContext.DB.SafetyCheck.generatetSafetyCheck();
            }
            var language = ciName;
            Language.UpdateLanguage(language);
            TextToSpeech.SetLanguage(language);
        }
    }
}
