/*
 * Runs a product flush for the current tour position on a worker thread, taking the customer path
 * or the loading path depending on whether the position is a loading one. Both paths first ask
 * whether to switch to the measurement receive flow. If the answer is No, they fill an
 * ArtSelectInfo with the selected product and the tour's ids. A SpuelungsManager then gets the
 * flush info from a first Start call and completes it with a second call, or, in the customer
 * path, may book it as an order entry instead. The view models are kept from construction, and the
 * detail view is cancelled at the end.
 */
using System.Threading.Tasks;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.Serialization.Session;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Tour;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Articles;
using DortaRia.Core.Work.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewModels.TourViewModels;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Helpers;
using DortaRia.Core.Serialization;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Utils
{
    public class Flush
    {
        private readonly IOrderProductViewModel _orderProductVm;
        private readonly IOrderProductDetailProductViewModel _orderDetailVm;
        private readonly IWorkContext _workContext;

        /// <summary>
        /// A new ArtSelectInfo is built on each read from the detail view model's current product,
        /// so each flush path reads it once and then fills in the tour-specific ids.
        /// </summary>
        private ArtSelectInfo ProductSelectInfo => new ArtSelectInfo()
        {
            ArtID = _orderDetailVm.Product.ID,
            FirmenID = _orderDetailVm.Product.Firma.ID
        };

        /// <summary>
        /// The work context is resolved here, so an IWorkContext must already be registered when a
        /// Flush is created.
        /// </summary>
        public Flush(IOrderProductViewModel orderProductVm, IOrderProductDetailProductViewModel orderDetailVm)
        {
            _orderProductVm = orderProductVm;
            _orderDetailVm = orderDetailVm;
            _workContext = UI.Resolve<IWorkContext>();
        }

        public void DoFlush()
        {
            // This runs on a worker thread, so the dialogs below are shown from off the UI thread.
            Task.Run(() =>
            {
                if (!_orderProductVm.TourPosition.IsLoading)
                {
                    FlushCustomer();
                }
                else
                {
                    FlushLoading();
                }
            });
        }

        private void FlushCustomer()
        {
            var artSelectInfo = ProductSelectInfo;

            // Answering Yes switches to the measurement receive flow instead of flushing.
            if (FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.tourMSEmpfang) == DialogResult.Yes)
            {
                _orderDetailVm.Cancel();
                _orderProductVm.ShowMesssystemReceive(false);
                return;
            }

            // TourID and the mode-specific ids must be set before the manager starts.
            FlushLoadInfos(ref artSelectInfo);

            var spuelManager = new SpuelungsManager(_workContext, SpuelMode.Kunde);
            spuelManager.RefreshLagerStaende += _orderProductVm.RefreshLagerstandSpuelung;
            // The single-argument Start returns the flush info, which may be null. The overload
            // that also takes the info completes the flush.
            var spuelInfo = spuelManager.Start(artSelectInfo);

            // In this mode the flush is only booked, and no stock correction is made. The flushed
            // quantity is added to a new order entry for the article.
            if (_workContext.DB.svz.MsIgnoreMsSpuelung)
            {
                //  Es wird nur gebucht aber keine Bestandskorrektur
                if (spuelInfo == null)
                    return;

                var msInfo = spuelManager.StoreMsInfos(spuelInfo, artSelectInfo);

                // The booking, order entry and measurement data all use the target article from
                // the flush info, not the selected product's ID.
                var boundArtID = spuelInfo.ToArtID; 

                var tour = _workContext.TM;
                // die Bestellung wird angelegt
                var bestellID = tour.Bestellung.tmGetBestellID();
                var bestellEintrag = tour.Bestellung.tmGetNewBestellungID(boundArtID);
                var tourInfo = new TourInfo();
                tourInfo.SetBestellung(bestellID, bestellEintrag);

                // MultiArticle decides whether tank numbers are used. SearchTankNr returns the
                // tank number and tank id that are passed on to the booking.
                bool usesTankNumbers = tour.BestellList.MultiArticle;
                int tankNumber, TankID;

                (tankNumber, TankID) = TankNumberHelper.SearchTankNr(boundArtID, usesTankNumbers, _workContext);

                BookArticle ArtBooker = new(_workContext);
                // The flushed quantity is booked into the temporary sale with measurement flags
                // set, and the temporary sale is recalculated.
                ArtBooker.BookArticleToTempVerkauf(boundArtID, spuelInfo.Menge, true, tourInfo, tankNumber: tankNumber, articleHasMs: true, callRecalcTempSale: true, TankID: TankID);

                // Indexing Details[0] requires the stored measurement info to contain at least one
                // detail entry.
                var tourMsInfo = new TourMSData
                {
                    ArtID = boundArtID,
                    Eintrag = bestellEintrag,
                    MSMenge = spuelInfo.Menge,
                    MSProductID = 0,
                    ReceiptID = spuelInfo.BelegNr,
                    MessDatenID = msInfo.MessID,
                    MessDatenEintrag = msInfo.Data.Details[0].MessDatenEintrag,
                    MessdatenDetailsTyp = MessdatendetailsTyp.Post
                };

                tour.Bestellung.BestellInfo.AddMSData(tourMsInfo);

                // The order view is refreshed only after the measurement data has been attached to
                // the order.
                _orderProductVm.RefreshBestellAnsicht();
            }
            else
                spuelManager.Start(artSelectInfo, spuelInfo);

            // The early return above, taken when the flush info is null, skips this Cancel call.
            _orderDetailVm.Cancel();
        }

        private void FlushLoading()
        {
            var artSelectInfo = ProductSelectInfo;

            if (FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.tourMSEmpfang) == DialogResult.Yes)
            {
                _orderDetailVm.Cancel();
                _orderProductVm.ShowMesssystemReceive(false);
                return;
            }

            FlushLoadInfos(ref artSelectInfo);

            // Lager mode is used here, where the customer path uses Kunde mode.
            var spuelManager = new SpuelungsManager(_workContext, SpuelMode.Lager);
            spuelManager.RefreshLagerStaende += _orderProductVm.RefreshLagerstandSpuelung;
            var spuelInfo = spuelManager.Start(artSelectInfo);
            // In loading mode the flush is always completed, even when the first Start returns
            // null.
            spuelManager.Start(artSelectInfo, spuelInfo);

            _orderDetailVm.Cancel();
        }

        private void FlushLoadInfos(ref ArtSelectInfo artSelectInfo)
        {
            artSelectInfo.TourID = _workContext.TM.TourID;
            // In tour mode only the order id is added. In beladen mode, the last loaded article
            // and the loaded BeladeID are added instead.
            switch (_workContext.TM.TourWorkingMode)
            {
                case workingModeTyp.tour:
                    artSelectInfo.BestellID = _workContext.TM.Bestellung.tmGetBestellID();
                    break;
                case workingModeTyp.beladen:
                    artSelectInfo.LastArtID = _workContext.TempBeladung.GetLastArticle();
                    artSelectInfo.BeladeID = _workContext.TM.Beladung.BeladeIDLoaded;
                    break;
                default:
                    // Modes other than tour and beladen get only TourID set.
                    Log.ErrorSwitchIncomplete(_workContext.TM.TourWorkingMode, this, nameof(FlushLoadInfos));
                    return;
            }
        }
    }
}
