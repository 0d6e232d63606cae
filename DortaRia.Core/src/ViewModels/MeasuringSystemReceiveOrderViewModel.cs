/*
 * Receiving register deliveries runs on the finished-order event. ReadOrders attaches the handler,
 * shows the wait cursor and asks each register for its delivery data. Each event for one of the
 * dialog's registers is stored by Store under a lock; its lines are then added to both lists on
 * the UI thread and OK is enabled. AllReceivedOrders keeps every line shown, and ReceivedOrders
 * only those taken, changed by RemoveItem and IncludeItem. SetOrders must run before the events
 * for planned entries to be matched; the handler is detached on Closing and in Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Receives the deliveries of the registers for an order: asks the registers for their delivery
    /// data, stores each delivered product as measuring data (tMessdaten) and lists it as a register
    /// delivery line (TourMSData) of the order's entry it was sent for; the driver takes them with OK.
    /// Lines swiped away stay listed but are not taken.
    /// </summary>
    public class MeasuringSystemReceiveOrderViewModel : MeasuringSystemTransferViewModel, IMeasuringSystemReceiveOrderViewModel
    {
        /// <summary>
        /// The preset order entries; null until SetOrders runs, after which Store matches delivered
        /// products against them.
        /// </summary>
        private MSBestellungen _orderVorgabe;
        private int _bestellId;
        private bool _loadingVisible;
        /// <summary>
        /// Serializes Store calls across events arriving at the same time.
        /// </summary>
        private readonly object _storeLock = new object();

        public MeasuringSystemReceiveOrderViewModel(IWorkContext workContext, List<SetMeasurementSystem> registers)
            : base(workContext, false, registers)
        {
            // Closing detaches the handler, so no event stores data after the dialog is closed.
            Closing += () => WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemOrderFinished>().Received -= OrderFinished;
        }

        /// <summary>
        /// Every line received, swiped-away ones included.
        /// </summary>
        public List<TourMSData> AllReceivedOrders { get; set; } = new List<TourMSData>();

        /// <summary>
        /// Lines the driver takes; always a subset of AllReceivedOrders.
        /// </summary>
        public List<TourMSData> ReceivedOrders { get; } = new List<TourMSData>();

        /// <summary>
        /// A fresh copy on every read; raising VisibleReceivedOrders makes the view read it again.
        /// </summary>
        public IEnumerable<TourMSData> VisibleReceivedOrders => AllReceivedOrders.ToList();

        public bool LoadingVisible
        {
            get => _loadingVisible;
            private set
            {
                _loadingVisible = value;
                OnPropertyChanged(nameof(LoadingVisible));
            }
        }

        public bool RequiresCompartmentData => false;

        public bool AutoModeActive => WorkContext.DB.svz.MSAutoMode == MesssystemMode.AutoMode;

        public MesssystemPrint MSPrint { private get; set; }

        public int MsPreferredArtID { private get; set; }

        public bool MSBelegAutoPrinting { private get; set; }

        public void SetOrders(MSBestellungen msOrderVorgabe, int bestellID, int orderPos)
        {
            // A null preset becomes an empty one, so Store finds no planned entry and books each
            // product by its article number.
            _orderVorgabe = msOrderVorgabe ?? new MSBestellungen();
            _bestellId = bestellID;
        }

        /// <summary>Asks every register of the dialog for the deliveries it holds.</summary>
        public void ReadOrders()
        {
            // Detaching before attaching means a second ReadOrders call leaves one subscription,
            // not two stores per event.
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemOrderFinished>().Received -= OrderFinished;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemOrderFinished>().Received += OrderFinished;
            LoadingVisible = true;
            UI.RunOnUiThread(() => InfoTitle = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForConnection);
            // Each register answers on its own; the first stored answer hides the wait cursor.
            foreach (var register in Registers)
                WorkContext.DB.PPCCManage.CheckForDeliveryData(register.Register.Id, CheckMSysDataType.Yes);
        }

        /// <summary>Asks the registers for deliveries no order accounts for.</summary>
        public void CheckUnaccountedVolumes(IWorkContext context)
        {
            // Uses the passed context, not the dialog's own WorkContext.
            foreach (var register in Registers)
                context.DB.PPCCManage.CheckForDeliveryData(register.Register.Id, CheckMSysDataType.YesButUnaccounted);
        }

        public void ShowNoWaitCursor() => LoadingVisible = false;

        public void RemoveItem(TourMSData item)
        {
            // The line stays in AllReceivedOrders, so it stays listed, just not taken.
            ReceivedOrders.Remove(item);
            OnPropertyChanged(nameof(VisibleReceivedOrders));
        }

        public void IncludeItem(TourMSData item)
        {
            // Contains keeps a line from being taken twice.
            if (!ReceivedOrders.Contains(item))
                ReceivedOrders.Add(item);
            OnPropertyChanged(nameof(VisibleReceivedOrders));
        }

        private void OrderFinished(object sender, PpccEventArgs<EventMeasuringSystemOrderFinished> e)
        {
            var order = e.PpccEvent.Order;
            // The event is shared by every listener, so orders from registers outside this dialog
            // are ignored.
            if (order == null || Registers.All(r => r.Register.Id != order.MSysId))
                return;
            try
            {
                // Each event comes on its own task; the stores share the database's connection, one at a time.
                List<TourMSData> lines;
                lock (_storeLock)
                    lines = Store(order);
                // The lists and bound properties change only on the UI thread.
                UI.RunOnUiThread(() =>
                {
                    AllReceivedOrders.AddRange(lines);
                    ReceivedOrders.AddRange(lines);
                    OnPropertyChanged(nameof(VisibleReceivedOrders));
                    InfoTitle = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Finished;
                    ShowNoWaitCursor();
                    OkEnabled = true;
                });
            }
            catch (Exception ex)
            {
                // A failing store is only logged: the lists stay unchanged and the wait cursor
                // keeps showing.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Stores the delivered products of the order as one measuring data record and returns a
        /// delivery line for each: of the order entry it was sent for (PpccProductId; a preset sent
        /// without one, its article's entry), else of
        /// the article with the register's article number, as an unplanned delivery.
        /// </summary>
        private List<TourMSData> Store(Order order)
        {
            // One record per order; its receipt id is that of the first product, null when there
            // is none.
            var data = new Messdaten
            {
                ReceiptID = order.Products?.FirstOrDefault()?.ReceiptID,
                TourID = order.FvTourId,
                MsTyp = order.MSysId.GetMesssystemType(),
                DeliveryNoteNumber = order.DeliveryNoteNumber,
                RegisterID = order.MSysId,
            };
            var lines = new List<TourMSData>();
            foreach (var product in order.Products ?? Array.Empty<Product>())
            {
                // Example: for order 7 with entry 3 planned for MSArtNr "A1", a product with
                // PpccProductId 3 and article A1 matches. So does a product with PpccProductId 0
                // and article A1, which takes the first order-7 entry for A1. A preset without
                // MSArtNr matches on its ArtNr.
                var planned = _orderVorgabe?.FirstOrDefault(o => o.bestellId == order.FvOrderId && (o.article.BestellEintrag == product.PpccProductId || product.PpccProductId == 0)
                    && (o.article.MSArtNr ?? o.article.ArtNr) == product.MSysArticleId).article;
                // Unplanned products take the first article the database lists for the register's
                // article number, else ArtID 0.
                var artId = planned?.ArtID ?? new MessSystemDB(WorkContext.DB).GetArtList(product.MSysArticleId).FirstOrDefault()?.ArtID ?? 0;
                // Stored as a receipt-type detail; EndTotalizer is the order's end totalizer for
                // the product's article number, null if the register sent none.
                var detail = new MessdatenDetails
                {
                    SessId = WorkContext.DB.GetSessID(),
                    ArtID = artId,
                    ArtNr = product.MSysArticleId,
                    Menge = product.Quantity,
                    MengenEinheit = product.UnitsOfMeasurement,
                    MsDetailTyp = MessdatendetailsTyp.Beleg,
                    AvgTemp = product.AvgTmp,
                    StartDate = product.Start,
                    EndDate = product.End,
                    GrossQuantity = product.GrossQuantity,
                    EndTotalizer = order.EndTotalizers?.FirstOrDefault(t => t.Artnr == product.MSysArticleId)?.Quantity,
                    RegisterProductName = product.ArticleName,
                };
                data.Add(detail);
                // Eintrag 0 marks an unplanned delivery; MessDatenEintrag is read from the detail
                // after it was added to the record.
                lines.Add(new TourMSData
                {
                    Eintrag = planned?.BestellEintrag ?? 0,
                    ArtID = artId,
                    MSMenge = product.Quantity,
                    MSProductID = product.PpccProductId,
                    ReceiptID = product.ReceiptID,
                    MessDatenEintrag = detail.MessDatenEintrag,
                    MessdatenDetailsTyp = MessdatendetailsTyp.Beleg,
                    RegisterId = order.MSysId,
                });
            }
            // The record is stored once with all its details, and the returned id is set on every
            // line; if storing throws, no lines are returned.
            var id = new MessdatenDB().Store(WorkContext.DB.GetSessID(), data);
            lines.ForEach(l => l.MessDatenID = id);
            return lines;
        }

        public override void Dispose()
        {
            // Detaches again in case Closing did not run.
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemOrderFinished>().Received -= OrderFinished;
            base.Dispose();
        }
    }
}
