using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.Compartments;
using DortaRia.Core.Forms;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Messsystem;
using DortaRia.Core.TimeTable;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels.BusyIndicator;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// The lines of the running sale (or loading) of a stop: planned products and the ones added
    /// here. Tapping a line opens its detail, where the quantity is entered and booked into the
    /// temporary sale; the sum follows the sold quantities. Registers can be preset, sent the order
    /// or asked for their deliveries. The play button ends the delivery and leads to printing.
    /// </summary>
    public class OrderProductViewModel : DortaRiaBaseViewModel, IOrderProductViewModel
    {
        private readonly IWorkContext _workContext;
        private TourPosition _tourPosition;
        private ObservableCollection<Product> _products = new ObservableCollection<Product>();
        private string _searchName;
        private bool _searchAreaVisible;
        private bool _isScanIconVisible;

        public OrderProductViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.OrderProductViewModel] = this;
            _tourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            RegisterUi = new RegisterUI();
            RegisterIsUsed = Config.Settings?.MeasurementSystemList.AnyRegisterIsUsed() == true;
            _isScanIconVisible = _workContext.DB.svz.IsBarcodeScanningAvailable;
            if (!_workContext.IsTestbed)
            {
                BarcodeScanner = UI.Resolve<IBarcodeScanner>();
                NfcScanner = UI.Resolve<INfcScanner>();
            }
            ReloadData();
            var additionalFields = LoadAdditionalFields();
            AdditionalFieldsExist = additionalFields.Any();
            SingleAdditionalFieldName = additionalFields.Count == 1 ? additionalFields[0].Label : null;
        }

        #region Order

        public TourPosition TourPosition
        {
            get => _tourPosition;
            set
            {
                _tourPosition = value;
                ReloadData();
            }
        }

        public List<Product> AllProducts => _tourPosition?.Products?.ToList() ?? new List<Product>();

        public ObservableCollection<Product> Products
        {
            get => _products;
            set => SetProperty(ref _products, value);
        }

        /// <summary>
        /// Sum of the sold lines of the whole order (not only those the search shows), in the
        /// currency of the company.
        /// </summary>
        public double PriceSum => AllProducts.Where(p => p.Sold && !p.IsTextProduct).Sum(p => p.PriceSum);

        public string Currency => _workContext?.DB.svz.WaehrungsBezeichnung;

        public int FirstProductPosition { get; set; }

        public bool SearchAreaVisible
        {
            get => _searchAreaVisible;
            set => SetProperty(ref _searchAreaVisible, value);
        }

        public string SearchName
        {
            get => _searchName;
            set
            {
                _searchName = value;
                RaisePropertyChanged(nameof(SearchName));
                ApplySearch();
            }
        }

        /// <summary>
        /// Takes the lines of the stop again and wires their detail action.
        /// </summary>
        public void ReloadData()
        {
            foreach (var product in AllProducts)
            {
                product.ShowDetailsAction = ShowDetails;
                product.SetQuickEditEnabled(IsQuickEditEnabled);
            }
            ApplySearch();
            ReloadDataAtOnResume = true;
        }

        private void ApplySearch()
        {
            var visible = AllProducts.Where(p => string.IsNullOrWhiteSpace(_searchName)
                                                 || p.Name?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0
                                                 || p.ProductNumber?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0);
            Products = new ObservableCollection<Product>(visible);
            FirstProductPosition = Products.ToList().FindIndex(p => p.IsOpen);
            RaiseSaleChanged();
        }

        private void RaiseSaleChanged()
        {
            RaisePropertyChanged(nameof(PriceSum));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            ProductLoadStatus.Refresh(new[] { _tourPosition }.Where(tp => tp != null));
        }

        public string OrderNumber => _tourPosition?.OrderNumber;
        public string ContactName => _tourPosition?.ContactPerson;
        public string ContactEmail => _tourPosition?.ContactEmail;
        public string ContactTelNumbers => string.Join(", ", new[] { _tourPosition?.ContactPhone, _tourPosition?.ContactPhone2, _tourPosition?.ContactPhoneMobile }.Where(t => !string.IsNullOrEmpty(t)));
        public string CustomerName => _tourPosition?.Name;
        public string Address => _tourPosition?.AddressSingleLine;
        public string LoadingNumber => _tourPosition?.IsLoading == true ? _tourPosition.OrderNumber : null;

        #endregion

        #region Choosing and booking lines

        /// <summary>
        /// Opens the detail of a line for entering its quantity.
        /// </summary>
        public void ShowDetails(Product p, bool showNextView = true, bool dontPrint = false, MsSendInfo msSendInfo = null)
        {
            if (p == null)
            {
                return;
            }
            ChooseArticle(p.ProductId, p.ProductNumber, null, p.TankNumber, p.CompanyId, null, null, p, showNextView, dontPrint, msSendInfo);
        }

        public void ChooseBestellVerk(ProductOrder selectedProduct, bool showNextView = true, bool alwaysShowPrinterForm = false, bool dontPrint = false,
            MsSendInfo msSendInfo = null, bool expandProductView = true, bool emptyProductAdded = false, bool focusCurrentQuantityField = true)
        {
            ShowDetails(selectedProduct, showNextView, dontPrint, msSendInfo);
        }

        public void ChooseQuickEditProduct(Product p, bool expandProductView = true, bool emptyProductAdded = false, bool focusCurrentQuantityField = true)
        {
            if (p?.QuickEdit != null)
            {
                p.QuickEdit.Expanded = expandProductView;
            }
        }

        /// <summary>
        /// Makes the article a line of this order (a new line when it is not one yet) and, with
        /// showNextView, opens its detail. The line's article carries the order reference.
        /// </summary>
        public void ChooseArticle(int artID, string artNr, string barcode, int tankID, int defaultFirma, TourInfo tourInfo, Action closeView = null,
            Product selectedProduct = null, bool showNextView = true, bool dontPrint = false, MsSendInfo msSendInfo = null, bool expandProductView = true,
            bool emptyProductAdded = false, bool focusCurrentQuantityField = true, int? contractId = null, int unloadPointCustomerPos = 0)
        {
            var article = new ArtikelDB().GetArtikelDetails(artID);
            if (article == null || _tourPosition == null)
            {
                closeView?.Invoke();
                return;
            }
            article.Customer = _workContext.TempVerkauf.Customer;
            article.CustomerContractID = contractId;
            // The unload point picked for the line is its tank.
            if (tankID != 0)
            {
                article.TankNr = tankID;
                article.SetAbladestelle(_workContext.DB, unloadPointCustomerPos);
            }

            var product = selectedProduct ?? AllProducts.FirstOrDefault(p => p.ProductId == artID && !p.Sold);
            if (product == null)
            {
                product = _tourPosition.IsLoading ? new ProductLoading() : new ProductOrder();
                product.SetDataFromArticle(article);
                // A loading's line has no price (as a planned loading's line read by DBLoader), so its sum shows 0.00.
                if (_tourPosition.IsLoading)
                    product.PricePerUnitExcl = 0;
                product.OrderOrLoadingId = _tourPosition.Id;
                product.Pos = _tourPosition.IsLoading ? AllProducts.Select(p => p.Pos).DefaultIfEmpty(0).Max() + 1
                    : tourInfo?.BestellEintrag ?? _workContext.TM.Bestellung.tmGetNewBestellungID(artID);
                product.ShowDetailsAction = ShowDetails;
                _tourPosition.Products.Add(product);
                ApplySearch();
            }
            else if (tankID != 0)
            {
                product.TankNumber = tankID;
            }
            product.GetArticleForSafetyCheck(article);

            _workContext.ViewParameters[ViewParameter.SelectedProduct] = product;
            closeView?.Invoke();
            if (showNextView)
            {
                _workContext.TM.GUI.tmArtSearchForward(new VerkTempLine(article));
            }
        }

        /// <summary>
        /// Books a quantity on the line of the product without opening its detail (quick edit,
        /// unloading from the product search); the line is added when the order does not have it.
        /// </summary>
        public bool UpdateProductByQuickEditProduct(int artId, decimal amount)
        {
            var product = AllProducts.FirstOrDefault(p => p.ProductId == artId);
            if (product == null)
            {
                ChooseArticle(artId, null, null, 0, 0, null, showNextView: false);
                product = AllProducts.FirstOrDefault(p => p.ProductId == artId);
                if (product == null)
                {
                    return false;
                }
            }
            BookLine(_workContext, product, amount);
            RaiseSaleChanged();
            return true;
        }

        /// <summary>
        /// Puts the quantity of a line into the temporary sale and marks the line sold. Used by the
        /// detail screen and quick edit.
        /// </summary>
        internal static void BookLine(IWorkContext workContext, Product product, decimal amount, Article sold = null)
        {
            // A loading's line is a loaded quantity, no sale line (no price); its compartments wait for the loading's end.
            if (product.IsLoading)
            {
                workContext.TempBeladung.Compartments[product.Pos] = workContext.TakeViewParameterOrDefault<List<CompartmentAdjustment>>(ViewParameter.CompartmentTransfer);
                product.SoldAmount = (double)amount;
                product.Sold = true;
                return;
            }
            var article = product.GetArticleForSafetyCheck(new ArtikelDB().GetArtikelDetails(product.ProductId));
            article.Customer = workContext.TempVerkauf.Customer;
            var eintrag = new BookArticle(workContext).BookArticleToTempVerkauf(product.ProductId, amount, false, article.TInfo,
                tankNumber: product.TankNumber, articleHasMs: false, callRecalcTempSale: true);
            // A line sold on a customer contract (the detail's article) keeps the contract and its price; the default price picked (contract 0) replaces them.
            var line = workContext.TempVerkauf.Verkauf.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r[(int)TONr.Eintrag] == eintrag);
            if (sold?.CustomerContractID != null && line != null)
            {
                line[(int)TONr.CustomerContractID] = sold.CustomerContractID;
                line[(int)TONr.Preis] = sold.Preis;
                product.CustomerContractID = sold.CustomerContractID;
            }
            // The line shown takes the sale line's price (a contract's, a transformed product's); the sale line
            // takes the compartments picked on the compartments tab.
            if (line != null)
            {
                product.PricePerUnitExcl = (double)(decimal)line[(int)TONr.Preis];
                workContext.TempVerkauf.ArtVerkInfo[eintrag].Compartments = workContext.TakeViewParameterOrDefault<List<CompartmentAdjustment>>(ViewParameter.CompartmentTransfer);
            }
            product.SoldAmount = (double)amount;
            product.Sold = true;
        }

        public void DeleteProduct(Product product)
        {
            if (product == null)
            {
                return;
            }
            // A line added here disappears; a planned one goes back to not delivered.
            if (product.Sold)
            {
                _workContext.TempVerkauf.RemoveArticle(product.ProductId, product.Pos);
            }
            product.Sold = false;
            product.SoldAmount = 0;
            if (product.IsNew)
            {
                _tourPosition.Products.Remove(product);
            }
            ApplySearch();
            // The open sale is kept without the line, as a booked line is (the screen shown again keeps it).
            ViewStateSaver.SaveViewState();
        }

        public void DeleteProductWithPendingAction(Product product)
        {
            product.DeletePending = true;
            product.UndoDeleteAction = p =>
            {
                p.DeletePending = false;
                PendingTimedActions.Undo("product" + p.ProductId + "-" + p.Pos);
            };
            PendingTimedActions.Do("product" + product.ProductId + "-" + product.Pos, () => UI.RunOnUiThread(() => DeleteProduct(product)));
        }

        public void DeleteOrderProduct(DataRow product)
        {
            var productId = (int)product[(int)TONr.ArtID];
            DeleteProduct(AllProducts.FirstOrDefault(p => p.ProductId == productId));
        }

        public void RefreshLagerstandSpuelung(int artID)
        {
            foreach (var product in AllProducts.Where(p => p.ProductId == artID))
            {
                _workContext.TM.GUI.RefreshLagerStand(product.GetArticleForSafetyCheck());
            }
            RaiseSaleChanged();
        }

        public void RefreshBestellAnsicht(bool alwaysShowPrinterForm = false, bool dontPrint = false, bool msAutoMode = false)
        {
            UI.RunOnUiThread(ReloadData);
            if (msAutoMode)
            {
                ForwardBestellung(false, alwaysShowPrinterForm);
            }
        }

        public void SetQuickEditModeForAll(bool value)
        {
            foreach (var product in AllProducts)
            {
                product.SetQuickEditEnabled(value);
            }
        }

        public void ShowOrderAdjustmentAtLoading(Product product)
        {
            _workContext.ViewParameters[ViewParameter.OrderAdjustmentProduct] = product;
            _workContext.ViewParameters[ViewParameter.OrderAdjustmentQuantity] = product.Sold ? (decimal)product.SoldAmount : product.PlannedAmount;
            UI.ShowViewModel<IOrderAdjustmentViewModel>();
        }

        /// <summary>
        /// The stock on board, to compare with the customer's minimum stock.
        /// </summary>
        public void ShowMindestBestand()
        {
            UI.ShowInventory(false);
        }

        #endregion

        #region Finish and cancel

        /// <summary>
        /// All lines are done when none is open any more (planned lines may be skipped by booking 0).
        /// </summary>
        public bool IsPlayButtonEnabled => _tourPosition != null && AllProducts.Any(p => p.Sold) && !AllProducts.Any(p => p.Sold && p.IsOpen);

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => ForwardBestellung(true, false), ViewIsNotClosing);

        /// <summary>
        /// Ends the delivery: the tour manager checks the order and shows the print sale screen (a
        /// loading's end books the loaded lines instead). Mandatory additional fields are asked first.
        /// </summary>
        public void ForwardBestellung(bool msgAllowed, bool alwaysShowPrinterForm)
        {
            if (!IsPlayButtonEnabled)
            {
                return;
            }
            if (AdditionalFieldsExistThatNeedToBeQueried() && !QueryAdditionalFields(true))
            {
                return;
            }
            if (_tourPosition.IsLoading)
                _workContext.TM.Beladung.tmBeladungAbschliessen(_tourPosition);
            else
                _workContext.TM.tmShow_BestellungErfuellt_PrinterMenu(alwaysShowPrinterForm);
        }

        public IMvxCommand CancelCommand => new MvxCommand(Cancel);

        /// <summary>
        /// Drops the entered quantities after confirmation and returns to the stop.
        /// </summary>
        public void Cancel()
        {
            Task.Run(() =>
            {
                if (AllProducts.Any(p => p.Sold) &&
                    FVMsgBox.ShowMsg(TextMsgNg.Message_OrderCancelRegisterData, TextMsgNg.Menu_storno, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                _workContext.TempVerkauf.resetData();
                foreach (var product in AllProducts.ToList())
                {
                    product.Sold = false;
                    product.SoldAmount = 0;
                    if (product.IsNew)
                        _tourPosition.Products.Remove(product);
                }
                _workContext.TM.Break();
                UI.RunOnUiThread(() =>
                {
                    UI.ShowViewModel<IOrderViewModel>();
                    Dispose();
                });
            });
        }

        public bool IsSupervisorAuthorizationRequired() => _tourPosition?.ChangesRequireSupervisorAuthorization == true;

        #endregion

        #region Registers

        public IRegisterUI RegisterUi { get; }

        public bool RegisterIsUsed { get; set; }

        public bool AllowRemovingRegisterProducts => RegisterIsUsed;

        public bool IsRegisterLoadingEnabled => RegisterIsUsed && _workContext.DB.svz.GetBool(SvzValues.MSAutoBeleg);

        public bool IsGravityDropAllowed => RegisterIsUsed && _tourPosition?.IsLoading == false;

        public bool IsSendToRegisterVisible => RegisterIsUsed && _tourPosition?.IsLoading == false;

        public bool IsReceiveFromRegisterVisible => RegisterIsUsed;

        public bool IsReceiveGravityDropFromRegisterVisible => IsGravityDropAllowed;

        public bool CompartmentInfoAtTourPositionStartIsValid => _workContext.CompartmentInfoAtTourPositionStart?.IsCompartmentSetDefinedForTruckOrTrailers() == true;

        public void SetPresetForRegister(Product product)
        {
            // The preset dialog blocks, and the swipe that asks for it comes on the UI thread.
            Task.Run(() => CommonTourLogic.SetPresetForRegister(product.ProductId, _workContext, () => UI.RunOnUiThread(ReloadData)));
        }

        public void ProductSendToRegister()
        {
            var first = AllProducts.FirstOrDefault(p => p.IsLiquid && !p.Sold);
            MsSendInfo sendInfo = null;
            RegisterUi.ShowSend(ref sendInfo, first?.ProductId ?? 0, first?.Pos ?? 0, 0);
        }

        public void ProductReceiveFromRegister()
        {
            if (_tourPosition?.IsLoading == true)
                RegisterUi.ShowReceiveLoading();
            else
                ShowMesssystemReceive(false);
        }

        public void ReceiveGravityDropFromRegister() => ShowMesssystemReceive(true);

        public void ShowMesssystemReceive(bool useGravityDrop = false)
        {
            RegisterUi.ShowReceive(this, useGravityDrop);
        }

        /// <summary>
        /// For a loading whose loaded products are exactly the parts of a blend: the loading of each
        /// part, with the ids of the blends they make up.
        /// </summary>
        public IEnumerable<(List<BeladeAction> BeladeActions, List<int> IDs)> GetLoadingProductBlendActions()
        {
            if (_tourPosition?.IsLoading != true)
            {
                yield break;
            }
            var parts = AllProducts.Where(p => p.Sold && !p.IsTextProduct && p.SoldAmount > 0).ToList();
            if (parts.Count < 2)
            {
                yield break;
            }
            var blendIds = ProductBlendDb.LoadBlendProductIdsThatMatchExactly(parts.Select(p => p.ProductId).ToList());
            if (blendIds.Count > 0)
            {
                yield return (parts.Select(p => new BeladeAction
                {
                    ProductId = p.ProductId,
                    Quantity = (decimal)p.SoldAmount,
                    VehicleId = p.VehicleId,
                    CompartmentId = p.CompartmentId
                }).ToList(), blendIds);
            }
        }

        public IMvxCommand ProductSendToRegisterCommand => new MvxCommand(ProductSendToRegister);
        public IMvxCommand ProductReceiveFromRegisterCommand => new MvxCommand(ProductReceiveFromRegister);
        public IMvxCommand ReceiveGravityDropFromRegisterCommand => new MvxCommand(ReceiveGravityDropFromRegister);
        public IMvxCommand<Product> SetPresetForRegisterCommand => new MvxCommand<Product>(SetPresetForRegister);

        #endregion

        #region Additional fields

        public bool? AdditionalFieldsExist { get; set; }

        public string SingleAdditionalFieldName { get; set; }

        public bool RegisterScreenAdditionalFieldsExist => LoadAdditionalFields(AdditionalFieldViewLocation.OrderRegisterReceiveScreen).Any();

        /// <summary>The order's additional fields asked at the location (by default when its products are done), with the values given so far.</summary>
        private List<AdditionalField> LoadAdditionalFields(AdditionalFieldViewLocation location = AdditionalFieldViewLocation.OrderProductsDone)
        {
            var fields = new List<AdditionalField>();
            if (_tourPosition == null)
                return fields;
            _workContext.DB.AdditionalFields.GetAdditionalFieldsOrdersByTourId(ref fields, _workContext.DB.GetDeviceID(), _tourPosition.TourId, _tourPosition.Id, location);
            // A default once given a value is the order's own field (its template made on saving) and stands in its place.
            new AdditionalFieldsDb(_workContext.DB).LoadAdditionalFields(ref fields, ZusFeldTabTyp.zftOrderDefault, _workContext.DB.GetDeviceID(), _tourPosition.TourId, _tourPosition.Id, -1, 0, location);
            _workContext.DB.AdditionalFields.GetDefaultAdditionalFieldsOrder(ref fields, _tourPosition.CompanyId, _tourPosition.Id, location);
            fields.RemoveAll(f => f.NewDataStore != StoreDataTyp.normaleDaten && fields.Any(s => s.NewDataStore == StoreDataTyp.normaleDaten && s.TabTyp == f.TabTyp && s.Feldtyp == f.Feldtyp));
            return fields;
        }

        public bool AdditionalFieldsExistThatNeedToBeQueried() => LoadAdditionalFields().CurrentFields().Any(f => f.MussEingabe && string.IsNullOrEmpty(f.Wert));

        /// <summary>
        /// Asks the order's additional fields in the data fields dialog and stores them; false when the driver left
        /// the dialog without confirming. Blocks, so it runs off the UI thread.
        /// </summary>
        public bool QueryAdditionalFields(bool onlyWhenUnfilledMandatoryFieldsExist = false)
        {
            var fields = LoadAdditionalFields();
            if (!fields.Any() || onlyWhenUnfilledMandatoryFieldsExist && !AdditionalFieldsExistThatNeedToBeQueried())
                return true;
            var inputs = new TimeDB.AdditionalFields(fields.CurrentFields(), fields);
            var dataFields = new EditableDataFieldList();
            dataFields.AddRange(inputs.Fields);
            var dialog = UI.Resolve<IProductsWithEditableDataFieldsDialog>();
            dialog.SetTitle(SingleAdditionalFieldName ?? _tourPosition.Name1);
            dialog.SetQuantityVisible(false);
            dialog.AddFields(new List<ProductWithEditableDataFields> { new ProductWithEditableDataFields(null, dataFields) });
            if (!dialog.ShowDialog())
                return false;
            SaveAdditionalFields(inputs, fields);
            return true;
        }

        /// <summary>Stores the values given to the order's additional fields.</summary>
        private void SaveAdditionalFields(TimeDB.AdditionalFields inputs, List<AdditionalField> fields)
        {
            inputs.Save();
            // A default given a value gets the order's own template, found again by LoadAdditionalFields.
            fields.Where(f => f.NewDataStore == StoreDataTyp.neueDatenStore).ToList().ForEach(f => f.NewDataStore = StoreDataTyp.neueDaten);
            _workContext.DB.AdditionalFields.SaveAdditionalFieldsOrder(fields, _tourPosition.TourId);
        }

        /// <summary>Pages through the order's register screen fields, one a page, and stores them when confirmed. Blocks.</summary>
        public void ShowRegisterReceiveScreenAdditionalFields()
        {
            var fields = LoadAdditionalFields(AdditionalFieldViewLocation.OrderRegisterReceiveScreen);
            var inputs = new TimeDB.AdditionalFields(fields.CurrentFields(), fields);
            var dialog = UI.Resolve<IEditableFieldSliderDialog>();
            dialog.ViewModel.DialogTitle = _tourPosition.Name1;
            dialog.ViewModel.Fields = inputs.Fields.Select(f => new EditableDataFieldList { f }).ToList();
            dialog.ViewModel.SelectedIndex = 0;
            if (dialog.ShowDialog())
                SaveAdditionalFields(inputs, fields);
        }

        public IMvxCommand PostDataEntryCommand => new MvxCommand(() => Task.Run(() => QueryAdditionalFields(false)));

        #endregion

        #region Scanning, photos, numbers, other commands

        public IBarcodeScanner BarcodeScanner { get; }

        public INfcScanner NfcScanner { get; }

        public bool IsScanIconVisible
        {
            get => _isScanIconVisible;
            set => SetProperty(ref _isScanIconVisible, value);
        }

        public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args) => ProcessScannedProductCode(args.GetNfcData());

        public IMvxCommand ScanBarcodeCommand => new MvxCommand(async () =>
        {
            if (BarcodeScanner != null)
            {
                ProcessScannedProductCode(await BarcodeScanner.ScanCode());
            }
        });

        /// <summary>
        /// A scanned product barcode opens (or adds) that product's line.
        /// </summary>
        private void ProcessScannedProductCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            var artId = new ArtikelDB().SearchArtikelBarcode(code);
            if (artId > 0)
            {
                UI.RunOnUiThread(() => ChooseArticle(artId, null, code, 0, 0, null));
            }
        }

        /// <summary>
        /// At a customer's stop the photo is one of its site ("Take photo", as on the stop's screen); at a
        /// loading it is kept for upload.
        /// </summary>
        public void TakeOrderPhoto()
        {
            var customer = _workContext.GetViewParameterOrDefault<Customer>(ViewParameter.Customer);
            if (_tourPosition?.IsLoading == false && customer != null)
            {
                OrderViewModel.TakeCustomerPicture(_workContext, customer);
                return;
            }
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ImageStore] = new UploadImageStore();
            UI.ShowViewModel<ICameraViewModel>();
        }

        public IMvxCommand OrderPhotoCommand => new MvxCommand(TakeOrderPhoto);

        public bool IsChangeOrderNoVisible => _workContext.DB.svz.ChangeOrderNumber && _tourPosition?.IsLoading == false;
        public bool IsChangePurchaseOrderNoVisible => _workContext.DB.svz.ChangePurchaseOrderNumber && _tourPosition?.IsLoading == false;

        public void ChangeOrderNumber() => OrderViewModel.ChangeOrderNumber(_workContext, _tourPosition, () => RaisePropertyChanged(nameof(OrderNumber)));

        public void ChangePurchaseOrderNumber() => OrderViewModel.ChangePurchaseOrderNumber(_workContext, _tourPosition, () => RaisePropertyChanged(nameof(TourPosition)));

        public IMvxCommand ChangeOrderNoCommand => new MvxCommand(ChangeOrderNumber);
        public IMvxCommand ChangePurchaseOrderNoCommand => new MvxCommand(ChangePurchaseOrderNumber);

        /// <summary>
        /// Offers the ways to add a line first (the product search, a text product); taken again
        /// while they are offered, it opens the product search.
        /// </summary>
        public IMvxCommand AddProductCommand => new MvxCommand(() =>
        {
            AddNewProduct = !AddNewProduct;
            if (!AddNewProduct)
            {
                ShowProductSearch();
            }
        });

        /// <summary>
        /// Where the company selects the tank before the product (tSVZ 211), the tank selection is asked first
        /// unless a tank is pre-selected, it is a loading or the customer has no tank (a new customer) and none may
        /// be added (an empty list, Ok disabled); the product search gives the product the tank.
        /// </summary>
        private void ShowProductSearch()
        {
            if (!_workContext.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.SelectTankBeforeSelectingProduct)
                || _workContext.HasViewParameter(ViewParameter.PreSelectedTankNr) || _tourPosition?.IsLoading == true
                || !_workContext.DB.svz.useNewCustomer.HasFlag(NewCustomerOptions.NewUnloadPoint)
                    && (_workContext.GetViewParameterOrDefault<Customer>(ViewParameter.Customer) is not { } customer
                        || _workContext.DB.UnloadPoint.GetFirstAbladeDetails(customer, null) == null))
            {
                UI.ShowViewModel<IOrderProductSearchViewModel>();
                return;
            }
            Task.Run(() =>
            {
                var tank = AskTank(null);
                if (tank != null)
                {
                    _workContext.ViewParameters[ViewParameter.PreSelectedTankNr] = tank.Value;
                    UI.RunOnUiThread(UI.ShowViewModel<IOrderProductSearchViewModel>);
                }
            });
        }

        /// <summary>The unload point (tank) the driver picks from the customer's, null when cancelled. Blocks.</summary>
        internal static int? AskTank(string info)
        {
            using (var dialog = UI.Resolve<ITankSelectionDialog>())
            {
                dialog.ViewModel.Info = info;
                return dialog.ShowDialog().TankId;
            }
        }

        public IMvxCommand AddNewTextProductCommand => new MvxCommand(() => Task.Run(() =>
        {
            // The text line gets an order entry of its own, below 1 as an added line has it (deleted by it alone).
            var pos = _workContext.TM.Bestellung.tmGetNewBestellungID(0);
            UI.Resolve<INewProductTextDialog>().ShowDialog(pos);
            // The sale's new text line (kept unless the dialog was cancelled) shows as a text product of the order.
            var line = _workContext.TempVerkauf.GetAllTextArticles().LastOrDefault(r => (int)r[(int)TONr.BestellEintrag] == pos);
            if (line != null)
                UI.RunOnUiThread(() =>
                {
                    var product = AllProducts.FirstOrDefault(p => p.IsTextProduct && p.SalePos == (int)line[(int)TONr.Eintrag]);
                    if (product == null)
                        _tourPosition.Products.Add(product = new ProductOrder());
                    product.Set(line);
                    ApplySearch();
                    // The open sale is kept with the line, as a booked or deleted line is.
                    ViewStateSaver.SaveViewState();
                });
        }));

        public IMvxCommand CloseAddNewProductOptionsCommand => new MvxCommand(() => AddNewProduct = false);

        private bool _addNewProduct;

        public bool AddNewProduct
        {
            get => _addNewProduct;
            private set => SetProperty(ref _addNewProduct, value);
        }

        public IMvxCommand<Product> ProductClickCommand => new MvxCommand<Product>(p => ShowDetails(p));

        public IMvxCommand PaymentReceiptCommand => new MvxCommand(UI.ShowViewModel<INewPaymentReceiptViewModel>);

        public IMvxCommand AssessmentCommand => new MvxCommand(UI.ShowDeliveryPointOrLoadingPointAssessment);

        public IMvxCommand OpenSearchAvailableCommand => new MvxCommand(() => SearchAreaVisible = true);

        public IMvxCommand CloseSearchAvailableCommand => new MvxCommand(() => SearchAreaVisible = false);

        public IMvxCommand<Product> ShowOrderAdjustmentAtLoadingCommand => new MvxCommand<Product>(ShowOrderAdjustmentAtLoading);

        public IMvxCommand<Product> DeleteProductCommand => new MvxCommand<Product>(DeleteProductWithPendingAction);

        public bool TagTransVisible => false;
        public IMvxCommand TagTransFullLoadInOutCommand => null;
        public IMvxCommand TagTransEmptyLoadInOutCommand => null;
        public IMvxCommand TagTransLoadInOutCommand => null;

        public Action<int> ScrollToProductPosition { get; set; }

        public bool IsTestBed => _workContext.IsTestbed;

        public bool IsReceiptVisible => _workContext.DB.svz.CashBalanceOptions.HasFlag(CashBalanceOptions.PaymentReceipt);

        public bool IsPostDataEntryVisible => AdditionalFieldsExist == true;

        public bool IsQuickEditEnabled => SvzHelpers.IsQuickEditEnabled(_workContext?.DB.svz);

        public bool UseStockAllocation => _workContext.DB.svz.GetBool(SvzValues.UseStockAllocation);

        public ProductLoadStatusViewModel ProductLoadStatus { get; } = new ProductLoadStatusViewModel();

        public bool ReloadDataAtOnResume { get; set; }

        public bool InventoryManagementDisabled => _workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled);

        #endregion

        #region Child view model

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            if (ReloadDataAtOnResume)
            {
                ReloadData();
            }
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }

        public void Close(bool showMainMenu)
        {
            Dispose();
        }

        public bool HandleBackButton()
        {
            if (!UI.IsAboutToTransitionToAnotherView)
            {
                Cancel();
            }
            return true;
        }

        public override void Dispose()
        {
            _workContext?.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.OrderProductViewModel);
            BarcodeScanner?.Dispose();
            base.Dispose();
        }

        #endregion
    }
}
