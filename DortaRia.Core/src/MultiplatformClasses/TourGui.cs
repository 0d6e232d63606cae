/*
 * Implements ITourGUI callbacks for tours. It keeps the current working mode, which decides
 * whether an article search opens the sales or the loading detail view, and it routes other
 * actions to UI dialogs and the work context. BeladungZeiteintrag records a loading time entry,
 * either from a dialog or from defaults. OpenOrderProductViewOrCloseWaypoint chooses between
 * handling a waypoint and opening the order product view. The working mode and refresh objects are
 * serialized with Json.NET.
 */
using System;
using Newtonsoft.Json;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Dialogs;
using DortaRia.Core.DispoInfo.AuftragRoute;
using DortaRia.Core.Utils;
using DortaRia.Common.DB.Dispo;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Tour;
using DortaRia.Core.Work;

namespace DortaRia.Core.MultiplatformClasses
{
    [Serializable]
    public class TourGui : DortaRia.Core.Tour.ITourGUI
    {
        /// <summary>
        /// Private field marked JsonProperty so the mode is serialized even though there is no
        /// public setter for it.
        /// </summary>
        [JsonProperty]
        private workingModeTyp workingMode;

        public workingModeTyp TourWorkingMode => workingMode;
        public workingModeTyp SetWorkingMode {
            set {
                // Auf der Standlagerseite reicht das Ändern des Arbeitsmodus nicht aus, um eine Aktualiserung anzustoßen,
                // deshalb hier noch am LagerstandsView.WorkingMode extra anstoßen
                FvRegistry.Resolve<LagerstandsView>().WorkingMode = value;
                workingMode = value;
            }
        }

        [JsonProperty]
        private ITourInfoRefresh _refreshInfo = new TourInfoRefresh();

        public ITourInfoRefresh RefeshInfo => _refreshInfo;

        [JsonProperty]
        public ITourDetailRefresh RefeshDetail { get; private set; }

        /// <summary>
        /// Only verkauf and beladen open a view; any other mode is logged and nothing is shown.
        /// </summary>
        public void tmArtSearchForward(VerkTempLine tempLine)
        {
            switch (workingMode)
            {
                case workingModeTyp.verkauf:
                    UI.ShowOrderProductDetailSale(tempLine);
                    break;
                case workingModeTyp.beladen:
                    UI.ShowOrderProductDetailLoading(tempLine);
                    break;
                default:
                    Log.Error($"{nameof(TourGui)}.{nameof(tmArtSearchForward)} called with unexpected {nameof(workingMode)} {workingMode}");
                    break;
            }
        }

        public void BeladungZeiteintrag(int tourID, int tourBeladeID, int ankunftGPSInfoID)
        {
            IWorkContext context = UI.Resolve<IWorkContext>();

            TimeEntry zeitEintrag = null;
            // When AskBeladung is set, the user confirms the loading time in a dialog, and if it
            // yields no entry nothing is stored; otherwise a default entry from BeladeStart to the
            // working date is built.
            if (context.DB.timeDB.AskBeladung)
            {
                Log.Assert(ankunftGPSInfoID >= 0, $"GPSInfoID for loading doesn't exist?");
                ActiveDataInfo ad = FvRegistry.Resolve<ActiveDataInfo>();
                // The Fenlelix configuration passes false as the third dialog argument, while the
                // other call uses the dialog's default.
                if (SpecialCompanyConfig.Fenlelix)
                {
                    zeitEintrag = UI.ShowCreateTimeLogLoading(context.TempBeladung.BeladeStart, ad.WorkingDate, false);
                }
                else
                {
                    zeitEintrag = UI.ShowCreateTimeLogLoading(context.TempBeladung.BeladeStart, ad.WorkingDate);
                }
            }
            else
            {
                ActiveDataInfo ad = FvRegistry.Resolve<ActiveDataInfo>();
                zeitEintrag = new TimeEntry()
                {
                    From = context.TempBeladung.BeladeStart,
                    To = ad.WorkingDate,
                    TimeDefId = context.DB.timeDB.GetDefaultZeitID(Common.DB.Enums.ZeiterfassungTyp.beladen)
                };
            }
            if (zeitEintrag != null)
            {
                // Stored with the loading location from TempBeladung and the arrival GPS info ID,
                // which the assert above expects to be non-negative.
                context.DB.timeDB.SetBeladung(zeitEintrag.TimeDefId, context.TempBeladung.LoadLoc.ID, tourID, tourBeladeID, zeitEintrag.From, zeitEintrag.To, zeitEintrag.Info4, ankunftGPSInfoID);
            }
        }

        public void tmPrintBestellungSofortNachKundencheckIfEnabled()
        {
            IWorkContext context = UI.Resolve<IWorkContext>();
            if (context.DB.svz.DruckSofortNachKundencheck)
            {
                context.TM.PrintBestellung();
            }
        }

        public void RefreshLagerStand(Article selectArt, bool isDelete = false)
        {
            UI.Resolve<IWorkContext>().TM.BestellList.RefreshList(selectArt, isDelete);
        }

        public void OpenOrderProductViewOrCloseWaypoint(Action closeViewModel)
        {
            IWorkContext context = UI.Resolve<IWorkContext>();
            // For a waypoint customer no order view opens and closeViewModel is not invoked;
            // otherwise the order prints first if enabled, and the calling view closes only after
            // the order product view is shown.
            if (context.TempVerkauf.Customer.IsWayPoint)
            {
                context.TM.Bestellung.HaengerstellPlatz();
            }
            else
            {
                tmPrintBestellungSofortNachKundencheckIfEnabled();
                UI.ShowViewModel<ViewContracts.IOrderProductViewModel>();
                closeViewModel?.Invoke();
            }
        }
    }
}
