/*
 * Drives the register exchange of a tour. Sending builds one order per register around a single
 * article and shows it in the transfer view model. Receiving shows the receive view model and
 * books the accepted deliveries into the order, the product view and the saved view state.
 * IsTransferringData and IsReceivingData are set for the duration of each dialog, always reset in
 * finally, and gate the two Enabled properties. The register list is read fresh from the
 * configuration on each use.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using MsProduct = DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem.Product;

namespace DortaRia.Core.Tour
{
    /// <summary>
    /// The register (measuring system) side of a delivery, transfer or loading: orders go to the
    /// registers through the transfer dialog, the deliveries come back through the receive view
    /// model (MeasuringSystemReceiveOrderViewModel) and are added to the order.
    /// </summary>
    public class RegisterUI : IRegisterUI
    {
        private bool _isTransferringData;
        private bool _isReceivingData;
        private bool _shouldUseAutoModeSendSingle;
        private bool _isPlannedOrder;
        /// <summary>
        /// Ids of articles whose transfer dialog ended with OK; only ClearSentArticles empties it.
        /// </summary>
        private readonly HashSet<int> _sentArticles = new HashSet<int>();
        /// <summary>
        /// The first delivery of the last successful receive, kept so that FirstTourMSDataChanged
        /// is raised only when it changes.
        /// </summary>
        private TourMSData _firstTourMsData;
        private IMeasuringSystemTransferViewModel _transferViewModel;
        private IMeasuringSystemReceiveViewModel _receiveViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<TourMSData> FirstTourMSDataChanged;

        public IMeasuringSystemTransferViewModel TransferViewModel
        {
            get => _transferViewModel;
            set { _transferViewModel = value; OnPropertyChanged(); }
        }

        public bool IsTransferringData
        {
            get => _isTransferringData;
            // Both flags feed the Enabled properties, so their change is raised too and a binding
            // re-reads them.
            set { _isTransferringData = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsSendToRegisterEnabled)); OnPropertyChanged(nameof(IsReceiveFromRegisterEnabled)); }
        }

        public IMeasuringSystemReceiveViewModel ReceiveViewModel
        {
            get => _receiveViewModel;
            set { _receiveViewModel = value; OnPropertyChanged(); }
        }

        public bool IsReceivingData
        {
            get => _isReceivingData;
            set { _isReceivingData = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsSendToRegisterEnabled)); OnPropertyChanged(nameof(IsReceiveFromRegisterEnabled)); }
        }

        /// <summary>
        /// Without a resolved work context, the mode is Manual.
        /// </summary>
        public MesssystemMode MsAutoMode => UI.TryResolve(out IWorkContext context) ? context.DB.svz.MSAutoMode : MesssystemMode.Manual;

        public bool ShouldUseAutoModeSendSingle { set => _shouldUseAutoModeSendSingle = value; }

        public bool IsPlannedOrder { set => _isPlannedOrder = value; }

        public MesssystemPrint MsPrintInfo { get; set; }

        /// <summary>
        /// Sending and receiving are both off while either dialog runs, or when no register is
        /// configured.
        /// </summary>
        public bool IsSendToRegisterEnabled => !IsTransferringData && !IsReceivingData && Registers.Any();

        public bool IsReceiveFromRegisterEnabled => !IsTransferringData && !IsReceivingData && Registers.Any();

        /// <summary>
        /// Devices set to None are not registers. A missing settings chain gives an empty list,
        /// never null.
        /// </summary>
        private static List<Settings.SetMeasurementSystem> Registers =>
            Config.Settings?.MeasurementSystemList?.List?.Where(m => m.Device != MeasurementSystemDevice.None).ToList()
            ?? new List<Settings.SetMeasurementSystem>();

        /// <summary>
        /// Sends the preferred article of the sale (with its order position, the ordered quantity
        /// preset) to the registers of sendInfo; without a sendInfo the driver picks them in the
        /// register selection dialog. False when nothing was sent.
        /// </summary>
        public bool ShowSend(ref MsSendInfo sendInfo, int preferredArtID, int orderPos, int sprayFillCylinderId)
        {
            // Returns false without any dialog when no article id is given, no work context
            // resolves or the article is not found.
            if (preferredArtID == 0 || !UI.TryResolve(out IWorkContext context))
                return false;
            var article = new ArtikelDB().GetArtikelDetails(preferredArtID);
            if (article == null)
                return false;
            // With no sendInfo, the driver picks the registers. A cancelled dialog, or a choice
            // with neither SendNow nor UseGravityDrop, sends nothing. The choice goes back to the
            // caller through ref, so a later call can skip the dialog.
            if (sendInfo == null)
            {
                using (var dialog = UI.Resolve<IRegisterSelectionDialog>())
                {
                    dialog.Initialize(MessageID.tourMSsendSingle, false, null, false);
                    sendInfo = dialog.ShowDialog();
                }
                if (sendInfo == null || !sendInfo.SendNow && !sendInfo.UseGravityDrop)
                    return false;
            }
            // Automatic mode is only ever switched on here, never off; it comes from the caller,
            // from ShouldUseAutoModeSendSingle or from the configured AutoMode.
            sendInfo.UseAutomaticMode |= _shouldUseAutoModeSendSingle || MsAutoMode == MesssystemMode.AutoMode;
            return SendArticle(sendInfo, article, context.TM.Bestellung.BestellInfo.GetBestellmengeByEintrag(orderPos), orderPos);
        }

        /// <summary>Sends one article (with a preset quantity, 0 for none) through the transfer dialog.</summary>
        internal bool SendArticle(MsSendInfo sendInfo, Article article, decimal presetQuantity, int orderPos)
        {
            if (!UI.TryResolve(out IWorkContext context))
                return false;
            // Registers picked in sendInfo take precedence; an empty or missing list falls back to
            // every configured register.
            var registers = sendInfo.Registers?.Count > 0 ? sendInfo.Registers : Registers;
            if (registers.Count == 0)
            {
                Log.Trace($"{nameof(RegisterUI)}: no register to send article {article.ID} to", LogCategory.Register);
                return false;
            }

            var customer = context.TempVerkauf?.Customer;
            // Every register gets its own order with the same customer data and one product. City
            // joins zip and place and is trimmed, so a missing part leaves no stray space.
            var orders = registers.Select(register => new Order
            {
                MSysId = register.Id,
                FvTourId = context.TM.TourID,
                FvOrderId = context.TM.Bestellung.tmGetBestellID(),
                Name1 = customer?.Name1,
                Street = customer?.Adr,
                City = customer == null ? null : $"{customer.Plz} {customer.Ort}".Trim(),
                ZipCode = customer?.Plz,
                CityWithoutZipCode = customer?.Ort,
                CustomerNumber = customer?.Nr,
                IsOsr = context.Osr != null,
                Products = new[]
                {
                    new MsProduct
                    {
                        PpccProductId = orderPos,
                        MSysArticleId = article.Nr,
                        ArticleShortNumber = article.Nr,
                        ArticleName = article.Bezeichnung,
                        UnitsOfMeasurement = article.MengeEinheit,
                        Quantity = presetQuantity,
                    },
                },
            }).ToArray();

            try
            {
                // SendNow or UseAutomaticMode is passed as the dialog's flag. The using disposes
                // the view model before finally clears TransferViewModel.
                using (var transfer = new MeasuringSystemTransferViewModel(context, sendInfo.SendNow || sendInfo.UseAutomaticMode, registers))
                {
                    TransferViewModel = transfer;
                    IsTransferringData = true;
                    transfer.AddOrders(orders);
                    // Only an OK result counts as sent and records the article.
                    var sent = transfer.ShowDialog() == DialogResult.OK;
                    if (sent)
                        _sentArticles.Add(article.ID);
                    return sent;
                }
            }
            catch (Exception e)
            {
                // Errors from building or showing the dialog are logged and reported as not sent
                // rather than thrown.
                Log.Error(e);
                return false;
            }
            finally
            {
                // Runs on every path, so IsSendToRegisterEnabled can turn true again after
                // success, failure or cancel.
                TransferViewModel = null;
                IsTransferringData = false;
            }
        }

        /// <summary>
        /// Receives without a preferred article or order position; printing stays on, and it is not
        /// a loading.
        /// </summary>
        public void ShowReceive(IOrderProductViewModel opvm, bool useGravityDrop = false)
            => ShowReceive(opvm, 0, 0, useGravityDrop);

        /// <summary>
        /// Receives the register deliveries of the order: the receive view model shows them, the
        /// accepted ones are added to the order (planned ones to their entry).
        /// </summary>
        public void ShowReceive(IOrderProductViewModel opvm, int preferredArtID, int orderPos, bool useGravityDrop,
            bool dontPrint = false, bool isLoading = false, int bulkPlantTankId = 0)
        {
            if (!UI.TryResolve(out IWorkContext context))
                return;
            var bestellId = context.TM.Bestellung.tmGetBestellID();
            // Created before the try so that finally can always dispose it.
            var receive = new MeasuringSystemReceiveOrderViewModel(context, Registers);
            try
            {
                ReceiveViewModel = receive;
                IsReceivingData = true;
                receive.MsPreferredArtID = preferredArtID;
                receive.MSBelegAutoPrinting = !dontPrint;
                if (MsPrintInfo != null)
                    receive.MSPrint = MsPrintInfo;
                // The tour's stored measuring-system data for this order is set before ReadOrders
                // runs.
                receive.SetOrders(new MessSystemDB(context.DB).GetBestellData(context.TM.TourID, bestellId), bestellId, orderPos);
                receive.ReadOrders();
                // Any result other than OK returns without booking, and finally still disposes and
                // resets the flags.
                if (receive.ShowDialog() != DialogResult.OK)
                    return;

                // ReceivedOrders takes precedence and AllReceivedOrders is the fallback. An empty
                // list lets the later steps run with no deliveries.
                var received = receive.ReceivedOrders ?? receive.AllReceivedOrders ?? new List<TourMSData>();
                // Each delivery becomes the quantity of its article's line of the order.
                if (opvm != null)
                    UI.RunOnUiThread(() => received.Where(d => d.ArtID != 0).ToList().ForEach(d => opvm.UpdateProductByQuickEditProduct(d.ArtID, d.MSMenge))).Wait();
                // The Wait above blocks until the UI thread has applied the quantities, so this
                // step follows it. Deliveries with ArtID 0, which were skipped there, are still
                // passed here.
                new FVMesssystem(context.TM, false).LoadMSBestellDetails(received.ToList(), isLoading);
                // The booked deliveries are kept for a restart, as a line booked on the detail is.
                Utils.ViewStateSaver.SaveViewState();
                // The event fires only when the first delivery differs from the stored one; with
                // no deliveries, the stored one stays.
                var first = received.FirstOrDefault();
                if (first != null && first != _firstTourMsData)
                {
                    _firstTourMsData = first;
                    FirstTourMSDataChanged?.Invoke(this, first);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, and the steps after the failing one are
                // skipped.
                Log.Error(e);
            }
            finally
            {
                receive.Dispose();
                ReceiveViewModel = null;
                IsReceivingData = false;
            }
        }

        /// <summary>
        /// Receives the register data of a transfer between compartments: the registers draw from the transfer's source
        /// compartment, and what they delivered (quantity, receipt) becomes the transfer's quantity and meter number.
        /// </summary>
        public void ShowReceiveRegisterCompartmentTransfer(CompartmentInfo compartmentInfo, IInventoryProductTransferViewModel productTransferVM)
        {
            if (!UI.TryResolve(out IWorkContext context))
                return;
            var receive = new MeasuringSystemReceiveCompartmentDataViewModel(context, Registers, productTransferVM.CompartmentTransferSource);
            ReceiveViewModel = receive;
            IsReceivingData = true;
            // Unlike ShowReceive, there is no catch here: errors reach the caller after finally
            // has disposed the view model and reset the flags.
            try
            {
                receive.ReadCompartmentData();
                if (receive.ShowDialog() != DialogResult.OK)
                    return;
                var drops = receive.GetGravityDrops();
                UI.RunOnUiThread(() =>
                {
                    // The transfer quantity is the sum of all drops, and the meter number is the
                    // first drop's ReceiptID, or null when there are none. The UI thread applies
                    // both, and Wait blocks until it has.
                    productTransferVM.SelectedAdjustment = drops.Sum(d => d.MSMenge);
                    productTransferVM.MeterSequenceNumber = drops.FirstOrDefault()?.ReceiptID;
                }).Wait();
            }
            finally
            {
                receive.Dispose();
                ReceiveViewModel = null;
                IsReceivingData = false;
            }
        }

        /// <summary>The register's quantities received at a loading become the loading's lines (booked at its end).</summary>
        public void ShowReceiveLoading() => ShowReceive(UI.Resolve<IWorkContext>().GetViewParameterOrDefault<IOrderProductViewModel>(
            ViewParameterNotSerialized.OrderProductViewModel), 0, 0, false, isLoading: true);

        public void ClearSentArticles() => _sentArticles.Clear();

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises its own
        /// change without a string literal.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
