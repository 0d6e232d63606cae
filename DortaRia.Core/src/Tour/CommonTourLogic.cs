using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.Forms;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.Tour
{
    /// <summary>
    /// Tour steps shared by the tour list, tour, depot menu and order screens: starting and closing
    /// a tour, starting a free order or loading, choosing its customer or load location, jumping
    /// over a stop and register presets.
    /// </summary>
    public static class CommonTourLogic
    {
        private static readonly AskForMileage[] MileageAtTourStart = { AskForMileage.Always, AskForMileage.TourStartEnd, AskForMileage.TourAndSessionStartEnd };
        private static readonly AskForMileage[] MileageAtTourEnd = { AskForMileage.Always, AskForMileage.TourEnd, AskForMileage.TourStartEnd, AskForMileage.TourAndSessionStartEnd };

        /// <summary>
        /// Starts the tour (tourId 0: the one in ViewParameter.Tour): the mileage is asked when the
        /// setting wants it at tour start, the start is journaled and the tour made the active one.
        /// False when the driver cancelled.
        /// </summary>
        public static bool StartingTour(int tourId, IWorkContext workContext)
        {
            if (tourId == 0)
                tourId = workContext.GetViewParameterOrDefault<ViewContracts.Data.Tour>(ViewParameter.Tour)?.Id ?? 0;

            var mileage = workContext.DB.gpsDB.GetKMStand();
            if (MileageAtTourStart.Contains(workContext.DB.svz.KMStandTyp) && !UI.ShowMileageDialog(ref mileage))
                return false;

            workContext.DB.gpsDB.Insert(GPSInfoTyp.Tour, tourId, (int)TourState.Executing, 0, tourId, mileage);
            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            if (activeData != null)
                activeData.TourID = tourId;
            workContext.DB.activeData.TourActive(tourId);
            workContext.DB.LiveDataSender?.DataHasChanged();
            return true;
        }

        /// <summary>A tour with open stops is closed only after the driver confirms it.</summary>
        public static bool AllowClosingTour(ViewContracts.Data.Tour tour, IWorkContext context)
        {
            if (tour == null)
                return false;
            if (new TourStateDb(context).CountOpenOrders(tour.Id) == 0)
                return true;
            return FVMsgBox.ShowMsg(context.StatusBar, MessageID.TourClose) == DialogResult.Yes;
        }

        /// <summary>Closing needs more than the undo window: the mileage at tour end is asked.</summary>
        public static bool AdditionalActionsRequiredToCloseTour(ViewContracts.Data.Tour tour)
            => UI.TryResolve(out IWorkContext context) && MileageAtTourEnd.Contains(context.DB.svz.KMStandTyp);

        /// <summary>Closes the tour through the tour manager; true when it was closed.</summary>
        public static bool CommitCloseTour(ViewContracts.Data.Tour tour)
        {
            if (tour == null || !UI.TryResolve(out IWorkContext context))
                return false;
            if (!context.TM.tmCloseActiveTour(tour.Id, false))
                return false;
            tour.StateInternal = TourState.Closed;
            tour.ClosePending = false;
            tour.State = TourVisualState.Closed;
            return true;
        }

        /// <summary>A stop jumped over cannot be started again: the driver confirms it first.</summary>
        public static bool ConfirmJumpOver(IWorkContext context)
        {
            var tourPosition = context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            var message = tourPosition?.IsLoading == true ? TextMsgNg.DontRestartSkippedLoading_Message : TextMsgNg.Message_DontRestartSkippedOrders_Message;
            return FVMsgBox.ShowMsg(message, TextMsgNg.Message_DontRestartSkippedOrders_Title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>Marks the order (or loading) of the stop jumped over; sendData sends it at once.</summary>
        public static void SetOrderToJumpOver(TourPosition tourPosition, IWorkContext context, bool sendData)
        {
            if (tourPosition == null)
                return;
            if (!tourPosition.IsLoading)
                context.DB.Order.setBestellState(tourPosition.Id, tourPosition.TourId, TourState.JumpOver);
            else
                new TourStateDb(context).SetPartState(tourPosition.TourId, tourPosition.AufbauId, tourPosition.AufbauPartPos, TourAufbauState.Skipped);
            context.DB.gpsDB.Insert(GPSInfoTyp.Order, tourPosition.Id, (int)TourState.JumpOver, 0, tourPosition.TourId, context.DB.gpsDB.GetKMStand());
            tourPosition.OrderState = TourState.JumpOver;
            if (sendData)
                context.DB.LiveDataSender?.SendDataIfAvailable();
        }

        /// <summary>A customer safety check is set up for the customer of the stop.</summary>
        public static bool CustomerSafetyCheckNeeded(IWorkContext context, TourPosition tourPosition)
        {
            var customer = context.GetViewParameterOrDefault<Customer>(ViewParameter.Customer) ?? context.TempVerkauf?.Customer;
            if (customer == null && tourPosition != null && !tourPosition.IsLoading)
                customer = context.DB.Customer.getKundenDetails(tourPosition.DataId, tourPosition.DataPos, null);
            if (customer == null)
                return false;
            return context.DB.SafetyCheck.getSafetyCheck(SafetyGroup.Customer, customer.typ, customer.Firma)?.Count > 0;
        }

        /// <summary>A free order: the automatic import pauses and the customer is searched.</summary>
        public static void StartBestellungNeu(IWorkContext context, Action disableAutoImport)
            => StartNew(context, disableAutoImport, OrderActionTyp.customer);

        /// <summary>A free loading: the automatic import pauses and the load location is searched.</summary>
        public static void StartBeladungNeu(IWorkContext context, Action disableAutoImport)
            => StartNew(context, disableAutoImport, OrderActionTyp.loadloc);

        private static void StartNew(IWorkContext context, Action disableAutoImport, OrderActionTyp type)
        {
            disableAutoImport?.Invoke();
            context.ViewParameters.Remove(ViewParameter.TourPosition);
            context.ViewParameters.Remove(ViewParameter.Customer);
            context.ViewParameters.Remove(ViewParameter.LoadLocation);
            context.ViewParameters[ViewParameter.OrderActionTyp] = type;
            UI.ShowViewModel<ILocationSearchViewModel>();
        }

        /// <summary>
        /// The found customer becomes the one of the order screen. With closeFirst the search is
        /// closed before the order screen opens.
        /// </summary>
        public static void SelectCustomer(IWorkContext context, SearchLocation location, Action closeSearch, bool closeFirst)
        {
            var customer = context.DB.Customer.getKundenDetails(location.Id, location.Pos, null);
            if (customer == null)
            {
                Log.Error($"Customer {location.Id}/{location.Pos} of the search not found");
                return;
            }
            context.ViewParameters[ViewParameter.Customer] = customer;
            context.ViewParameters[ViewParameter.TourPosition] = CustomerPosition(context, customer);
            if (!context.ViewParameters.ContainsKey(ViewParameter.OrderActionTyp))
                context.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customer;
            if (closeFirst)
                closeSearch?.Invoke();
            UI.ShowViewModel<IOrderViewModel>();
            if (!closeFirst)
                closeSearch?.Invoke();
        }

        /// <summary>
        /// The stop a sale without a planned order runs on (a searched or new customer): the customer's, with no
        /// order (id 0), so the order screen and the product list show the customer and take the products sold.
        /// </summary>
        public static TourPosition CustomerPosition(IWorkContext context, Customer customer) => new TourPositionOrder
        {
            TourId = context.TM?.TourID ?? 0,
            DataId = customer.ID,
            DataPos = customer.POS,
            CompanyId = customer.Firma?.ID ?? 0,
            LocationNumber = customer.Nr,
            Name1 = customer.Name1,
            Name2 = customer.Name2,
            Adr = customer.Adr,
            CityZip = FVCommon.AddressConverter.GetCityAddressLine(customer.Plz, customer.Ort),
            ContactPerson = customer.KontaktName,
            ContactEmail = customer.Email,
            ContactPhone = customer.KontaktTel,
        };

        /// <summary>The found load location becomes the one of the loading screen.</summary>
        public static void SelectLoadlocation(IWorkContext context, SearchLocation location, Action closeSearch)
        {
            context.ViewParameters[ViewParameter.LoadLocation] = new LoadLocation
            {
                ID = location.Id,
                Nr = location.Number,
                Name1 = location.Name1,
                Name2 = location.Name2,
                Adr = location.Adr,
            };
            // As a customer's sale without a stop: a loading with no planned loading (id 0) at the load location.
            context.ViewParameters[ViewParameter.TourPosition] = new TourPositionLoading
            {
                TourId = context.TM?.TourID ?? 0, DataId = location.Id, LocationNumber = location.Number,
                Name1 = location.Name1, Name2 = location.Name2, Adr = location.Adr, CityZip = location.CityZip,
            };
            context.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.loadloc;
            closeSearch?.Invoke();
            UI.ShowViewModel<IOrderViewModel>();
        }

        /// <summary>
        /// After a stop is done: the next open stop of the tour is announced when the customer
        /// wants an arrival notification and the setting is on.
        /// </summary>
        public static void CheckIfAnnounceUpcomingArrivalFulfilled(IWorkContext context)
        {
            if (!context.DB.svz.GetBool(FVDB.SVZ.SvzValues.AnnounceUpcomingArrival))
                return;
            var tourId = context.TM.TourID;
            if (tourId == 0)
                return;
            var next = TourPositionsLoader.LoadTourPositions(context, tourId, false, false, false)
                ?.FirstOrDefault(tp => !tp.IsLoading && tp.Enabled && !tp.OnHold);
            if (next == null)
                return;
            var customer = context.DB.Customer.getKundenDetails(next.DataId, next.DataPos, null);
            if (customer?.ArrivalNotification != true)
                return;
            context.DB.gpsDB.SetArrivalAnnouncement(tourId, next.Id, customer.ID, customer.POS);
            context.DB.LiveDataSender?.DataHasChanged();
        }

        /// <summary>
        /// With the chiller temperature check on (tSVZ 405), asks the chiller's temperature at the end of the
        /// session's first delivery, of the first delivery 4 hours after it and of the tour's last delivery,
        /// and journals it (tGPSInfo). It waits on a dialog: not on the UI thread.
        /// </summary>
        public static void CheckChillerTemperature(IWorkContext context)
        {
            if (!context.DB.svz.GetBool(FVDB.SVZ.SvzValues.ChillerTemperatureCheck))
                return;
            var gps = context.DB.gpsDB;
            var tourId = context.TM?.TourID ?? 0;
            var first = gps.TemperatureTaken(GPSInfoEventTemperature.EndOfFirstDelivery);
            GPSInfoEventTemperature temperatureEvent;
            if (first == null)
                temperatureEvent = GPSInfoEventTemperature.EndOfFirstDelivery;
            else if (tourId > 0 && TourPositionsLoader.LoadTourPositions(context, tourId, true, false, false).All(tp => tp.Closed))
                temperatureEvent = GPSInfoEventTemperature.EndOfLastDelivery;
            else if (DateTime.Now - first >= TimeSpan.FromHours(4) && gps.TemperatureTaken(GPSInfoEventTemperature.After4Hours) == null)
                temperatureEvent = GPSInfoEventTemperature.After4Hours;
            else
                return;
            // The dialog opens over the main menu the closed sale returns to.
            UI.WaitUntilViewIsShown<ViewModels.MainMenuViewModel>();
            decimal temperature;
            using (var dialog = UI.Resolve<IChillerTemperatureDialog>())
                temperature = dialog.ShowDialog();
            gps.SetTemperature(temperatureEvent, temperature, tourId);
        }

        /// <summary>
        /// Asks the preset quantity of the product and sends the product with it to the registers;
        /// done runs when it was sent.
        /// </summary>
        public static void SetPresetForRegister(int productId, IWorkContext workContext, Action done)
        {
            var article = new ArtikelDB().GetArtikelDetails(productId);
            if (article == null)
                return;
            decimal? quantity;
            using (var dialog = UI.Resolve<IPresetDialog>())
            {
                dialog.InitDialog(article, null);
                quantity = dialog.ShowDialog();
            }
            if (quantity == null)
                return;

            MsSendInfo sendInfo = new MsSendInfo { SendNow = true };
            if (new RegisterUI().SendArticle(sendInfo, article, quantity.Value, 0))
                done?.Invoke();
        }
    }
}
