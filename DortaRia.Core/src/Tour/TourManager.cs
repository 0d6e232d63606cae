using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Print;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using Newtonsoft.Json;

namespace DortaRia.Core.Tour
{
    /// <summary>
    /// The controller of the active tour. The tour, order and loading being worked on are the ones
    /// in ActiveDataInfo (set by the tour list and tmStart); the parts (Bestellung, Beladung,
    /// Struktur, BestellList…) answer for that state. The manager is saved with the work context,
    /// only the working mode (GUI) and the register data of the open order are kept.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class TourManager : ITourManager
    {
        [NonSerialized]
        private IWorkContext _context;

        [JsonProperty]
        private readonly TourGui _gui = new TourGui();

        [JsonProperty]
        private TourBestellung _bestellung;

        [JsonProperty]
        public bool DataAvailableForExport { get; set; }

        [JsonConstructor]
        private TourManager()
        {
        }

        /// <summary>With loadTourData the details of the active tour are read at once.</summary>
        public TourManager(IWorkContext context, bool loadTourData = true)
        {
            _context = context;
            if (loadTourData)
                LoadTourData();
        }

        /// <summary>After a restore the context is the registered one.</summary>
        internal IWorkContext Context => _context ??= UI.Resolve<IWorkContext>();

        internal static ActiveDataInfo ActiveInfo => FvRegistry.Resolve<ActiveDataInfo>();

        public TourArticleUmw ArtUmw => _artUmw ??= new TourArticleUmw(this);
        private TourArticleUmw _artUmw;

        public TourBestellung Bestellung => _bestellung ??= new TourBestellung(this);

        public TourData Details { get; private set; } = new TourData();

        public TourBeladung Beladung => _beladung ??= new TourBeladung(this);
        private TourBeladung _beladung;

        public TourStructure Struktur => _struktur ??= new TourStructure(this);
        private TourStructure _struktur;

        public TourZusatzfelder ZFelder => _zFelder ??= new TourZusatzfelder(this);
        private TourZusatzfelder _zFelder;

        public TourInventur Inventur => _inventur ??= new TourInventur(this);
        private TourInventur _inventur;

        public TourBestellArticles BestellList => _bestellList ??= new TourBestellArticles(this);
        private TourBestellArticles _bestellList;

        public int TourID => ActiveInfo?.TourID ?? Context?.DB?.activeData?.TourId ?? 0;

        public workingModeTyp TourWorkingMode => _gui.TourWorkingMode;

        public ITourGUI GUI => _gui;

        public void LoadTourData()
        {
            var tourId = TourID;
            try
            {
                Details = tourId == 0 ? new TourData() : Context.DB.Tour.getTourData(tourId) ?? new TourData { TourID = tourId };
            }
            catch (Exception e)
            {
                Log.Error(e);
                Details = new TourData { TourID = tourId };
            }
        }

        public void tmStart(bool showNextView = true) => tmStart(0, showNextView);

        /// <summary>
        /// Starts the stop in ViewParameter.TourPosition (or the customer / load location chosen
        /// without a stop): a loading for a load location, else the sale at the customer. The
        /// product list follows when showNextView is set.
        /// </summary>
        public void tmStart(int formPos, bool showNextView = true)
        {
            var tourPosition = Context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            var actionType = Context.GetViewParameterOrDefault<OrderActionTyp?>(ViewParameter.OrderActionTyp);
            ActiveInfo.TourAufbauPartPos = formPos;
            if (Context.DB.svz.Compartments)
                Context.CompartmentInfoAtTourPositionStart = Compartments.CompartmentDb.LoadInventoryCompartments();

            if (tourPosition?.IsLoading == true || actionType == OrderActionTyp.loadloc)
            {
                ActiveInfo.TourAufbauPosBeladung = formPos;
                LoadLoadlocation(showNextView);
                return;
            }

            var customer = Context.GetViewParameterOrDefault<Customer>(ViewParameter.Customer) ?? Context.TempVerkauf.Customer;
            if (customer == null)
            {
                Log.Error($"{nameof(tmStart)} without a customer or load location");
                return;
            }

            var orderId = tourPosition?.Id ?? 0;
            ActiveInfo.BestellID = orderId;
            ActiveInfo.TourAufbauPosVerkauf = formPos;
            Bestellung.BestellInfo.Clear();
            Context.TempVerkauf.Customer = customer;
            Context.DB.activeData.OrderActive(customer, TourID, orderId);
            _gui.SetWorkingMode = workingModeTyp.verkauf;
            // An OSR child order sells the quantities the refuel list booked on its equipment, from the compartment
            // picked there.
            if (tourPosition?.ParentId > 0)
                foreach (var product in tourPosition.Products.Where(p => p.Sold).ToList())
                {
                    if (product.CompartmentId is int compartmentId)
                        Context.ViewParameters[ViewParameter.CompartmentTransfer] = new List<CompartmentAdjustment>
                            { new() { VehicleId = product.VehicleId ?? 0, CompartmentId = compartmentId, QuantityChange = -(decimal)product.SoldAmount } };
                    ViewModels.OrderProductViewModel.BookLine(Context, product, (decimal)product.SoldAmount);
                }

            if (showNextView)
                _gui.OpenOrderProductViewOrCloseWaypoint(null);
        }

        /// <summary>Starts the loading at the load location of ViewParameter.LoadLocation.</summary>
        public void LoadLoadlocation(bool showNextView = true)
        {
            var tourPosition = Context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            var loadingId = tourPosition?.IsLoading == true ? tourPosition.Id : 0;
            // A loading of the tour is at its stop's load location.
            var loadLocation = loadingId != 0
                ? new LoadLocation { ID = tourPosition.DataId, Nr = tourPosition.LocationNumber, Name1 = tourPosition.Name1, Name2 = tourPosition.Name2, Adr = tourPosition.Adr }
                : Context.GetViewParameterOrDefault<LoadLocation?>(ViewParameter.LoadLocation) ?? Context.TempBeladung.LoadLoc;

            Context.TempBeladung.LoadLoc = loadLocation;
            Context.TempBeladung.BeladeStart = DateTime.Now;
            Context.DB.activeData.LoadingActive(loadLocation, TourID, loadingId);
            _gui.SetWorkingMode = workingModeTyp.beladen;

            if (showNextView)
                UI.ShowViewModel<IOrderProductViewModel>();
        }

        public void StartInventur()
        {
            _gui.SetWorkingMode = workingModeTyp.inventur;
            UI.ShowInventory(false);
        }

        /// <summary>
        /// Closes the tour after the closing dialogs (mileage): the tour is journaled as closed,
        /// the close print made and the data sent. False when the driver cancelled.
        /// </summary>
        public bool tmCloseActiveTour(int tourID, bool sysAutomatic = false)
        {
            if (tourID == 0)
                return false;
            if (!ShowDialogsAndViewsForClosingTour(sysAutomatic, tourID, out var newKMStand))
                return false;

            Context.DB.gpsDB.Insert(GPSInfoTyp.Tour, tourID, (int)TourState.Closed, 0, tourID, newKMStand);
            new TourStateDb(Context).SetTourState(tourID, sysAutomatic ? TourState.ClosedByServer : TourState.Closed);
            if (!sysAutomatic)
                PrintOnTourClose(tourID);

            Break();
            if (ActiveInfo.TourID == tourID)
                ActiveInfo.TourID = 0;
            Context.DB.activeData.TourListActive();
            DataAvailableForExport = true;
            SendDataIfNeeded();
            return true;
        }

        /// <summary>
        /// The mileage is asked when the setting wants it at tour end, then the tour summary when the
        /// setting shows it; a tour closed by the server takes the mileage of the PPCC without asking.
        /// </summary>
        public bool ShowDialogsAndViewsForClosingTour(bool closedByServer, int tourID, out decimal newKMStand)
        {
            newKMStand = Context.DB.gpsDB.GetKMStand();
            if (closedByServer)
                return true;

            var askMileage = Context.DB.svz.KMStandTyp is AskForMileage.Always or AskForMileage.TourEnd
                or AskForMileage.TourStartEnd or AskForMileage.TourAndSessionStartEnd;
            if (askMileage && !UI.ShowMileageDialog(ref newKMStand))
                return false;
            // The summary shows the active tour, so only its close shows it.
            if (Context.DB.svz.ShowTourSummary && tourID == TourID
                && !UI.ShowViewAndWaitForOkOrCancel((done, cancel) => UI.ShowTourSummary(done, cancel)))
                return false;
            return true;
        }

        /// <summary>The tour papers are printed when the tour closes (the driver is told so).</summary>
        public void PrintOnTourClose() => PrintOnTourClose(TourID);

        private void PrintOnTourClose(int tourID)
        {
            PrintProgsHelper.PrintTourDocuments(Context, tourID, PrintSelect.TourPapiere);
            FVMsgBox.ShowMsg(Context.StatusBar, MessageID.printTourLieferschein);
        }

        public void PrintBestellung()
        {
            if (Bestellung.tmGetBestellID() == 0)
                return;
            PrintProgsHelper.PrintTourDocuments(Context, TourID, PrintSelect.Verkaufsprotokoll | PrintSelect.WithoutUserConfirmation);
        }

        public void PrintTour(PrintSelect printSelect, MessageID messageID)
        {
            var documents = printSelect & ~PrintSelect.WithoutUserConfirmation;
            if (documents == PrintSelect.None)
                return;
            if (!printSelect.HasFlag(PrintSelect.WithoutUserConfirmation)
                && FVMsgBox.ShowMsg(Context.StatusBar, messageID) != DialogResult.Yes)
                return;
            PrintProgsHelper.PrintTourDocuments(Context, TourID, documents);
        }

        /// <summary>Asks (title, message) unless WithoutUserConfirmation is set, then prints.</summary>
        public void PrintTour(PrintSelect printSelect, string title, string message = null)
        {
            var documents = printSelect & ~PrintSelect.WithoutUserConfirmation;
            if (documents == PrintSelect.None)
                return;
            if (!printSelect.HasFlag(PrintSelect.WithoutUserConfirmation)
                && FVMsgBox.ShowMsg(message ?? title, title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            PrintProgsHelper.PrintTourDocuments(Context, TourID, documents);
        }

        /// <summary>
        /// Ends the delivery: the print sale screen follows (it prints and closes the order);
        /// with dontPrint the order is closed without the print screen.
        /// </summary>
        public bool tmShow_BestellungErfuellt_PrinterMenu(bool alwaysShowPrinterForm, bool dontPrint = false)
        {
            if (!alwaysShowPrinterForm && !Context.TempVerkauf.IsInUse())
                return false;
            if (dontPrint)
            {
                Bestellung.SetState(TourState.Closed);
                BreakAndReturnToTour();
                return true;
            }
            UI.ShowViewModel<IPrintSaleViewModel>();
            return true;
        }

        /// <summary>True when the tour has open stops left (it is continued later).</summary>
        public bool ShowTourToBeContinued(bool reShow)
        {
            var open = new TourStateDb(Context).CountOpenOrders(TourID) > 0;
            if (open && reShow)
                UI.ShowTour(Context);
            return open;
        }

        /// <summary>The order data of the article (order, entry, tank) for automaticMode.</summary>
        public void tmArticleInfo(Action<BestellData> automaticMode, int artID, int tankID)
        {
            var bestellId = Bestellung.tmGetBestellID();
            var data = new BestellData
            {
                TourID = TourID,
                BestellID = bestellId,
                ArtID = artID,
                TankID = tankID,
                Eintrag = Bestellung.tmGetNewBestellungID(artID),
            };
            automaticMode?.Invoke(data);
        }

        public bool NewCustomerActiv() => Context.TempVerkauf.Customer?.IsNew == true;

        /// <summary>Leaves the order or loading being worked on without closing it.</summary>
        public void Break()
        {
            Bestellung.BestellInfo.Clear();
            ActiveInfo.BestellID = 0;
            if (TourID != 0)
                Context.DB.activeData.TourActive(TourID);
        }

        public void BreakAndReturnToTour()
        {
            Break();
            Context.ResetTempVerkauf();
            if (TourID != 0)
                UI.ShowTour(Context);
            else
                UI.ShowTourList(Context);
        }

        public void SendDataIfNeeded()
        {
            if (!DataAvailableForExport)
                return;
            DataAvailableForExport = false;
            var sender = Context.DB.LiveDataSender;
            sender?.DataHasChanged();
            sender?.SendDataIfAvailable();
        }

        /// <summary>A sale left open (lines, no closed order) is logged so it is not lost silently.</summary>
        public void ControllUnsavedNewRows()
        {
            if (Context.TempVerkauf?.IsInUse() == true)
                Log.Trace($"Unsaved sale lines for order {Bestellung.tmGetBestellID()} of tour {TourID}");
        }

        public bool HasInProgressTour() => TourID != 0 && !new TourStateDb(Context).IsTourClosed(TourID);
    }

    /// <summary>Order data handed to the article-info callback.</summary>
    public class BestellData
    {
        public int TourID { get; set; }
        public int BestellID { get; set; }
        public int Eintrag { get; set; }
        public int ArtID { get; set; }
        public int TankID { get; set; }
    }
}
