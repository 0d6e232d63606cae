using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.Work.BarCodeScanner
{
    /// <summary>
    /// Equipment (tank at an unload point) picked by its barcode or NFC tag on the OSR refuel list:
    /// the equipment found among the orders of the OSR stop opens in the equipment details; an
    /// unknown code lets the driver choose an existing equipment or enter a new one.
    /// </summary>
    public static class EquipmentScanner
    {
        /// <summary>Scans a code with the camera and processes it.</summary>
        public static void Scan(TourPosition osrTourPosition, IBarcodeScanner scanner, IViewModelWithChild viewModel)
        {
            scanner ??= UI.TryResolve(out IBarcodeScanner resolved) ? resolved : null;
            var code = scanner?.ScanCode().GetAwaiter().GetResult();
            if (string.IsNullOrEmpty(code))
                return;
            ProcessScannedCode(code, osrTourPosition, scanner: scanner, viewModel: viewModel, codeType: TextMsgNg.CodeType_Barcode);
        }

        /// <summary>
        /// Opens the equipment of the code: a product of the OSR stop's orders delivered to it, or
        /// its unload point of a customer of the stop. False when the code is empty or unknown.
        /// </summary>
        public static bool ProcessScannedCode(string code, TourPosition osrTourPosition = null, Customer customer = null,
            string codeType = null, IBarcodeScanner scanner = null, Action<SearchEquipment> equipmentFound = null,
            IViewModelWithChild viewModel = null)
        {
            if (string.IsNullOrWhiteSpace(code) || !UI.TryResolve(out IWorkContext context))
                return false;
            code = code.Trim();
            osrTourPosition ??= context.GetViewParameterOrDefault<TourPosition>(ViewParameter.OsrTourPosition)
                                ?? context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            customer ??= context.GetViewParameterOrDefault<Customer>(ViewParameter.Customer);
            Log.Event("EquipmentScanned", new Dictionary<string, string> { ["Code"] = code, ["CodeType"] = codeType ?? "" });

            var positions = osrTourPosition == null
                ? new List<TourPosition>()
                : new[] { osrTourPosition }.Concat(osrTourPosition.ChildTourPositions ?? Enumerable.Empty<TourPosition>()).ToList();

            // A product of the stop delivered to the equipment.
            foreach (var position in positions)
            {
                var product = position.Products?.OfType<ProductOrder>()
                    .FirstOrDefault(p => string.Equals(p.UnloadLocationBarcode, code, StringComparison.OrdinalIgnoreCase));
                if (product != null)
                {
                    Open(context, position, product, scanner);
                    return true;
                }
            }

            // An unload point with the code of a customer of the stop (or the customer of the screen).
            var unloadPoints = new EquipmentCodeDb(context).FindByBarcode(code);
            var matches = unloadPoints.Where(u =>
                    positions.Any(p => !p.IsLoading && p.DataId == u.CustomerId && p.DataPos == u.CustomerPos)
                    || (customer != null && customer.ID == u.CustomerId))
                .ToList();
            if (matches.Count > 1)
            {
                FVMsgBox.ShowMsg(TextMsgNg.EquipmentSearch_Duplicate_Barcode_Warning, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                UI.ShowViewModel<IEquipmentSearchViewModel>();
                return false;
            }
            if (matches.Count == 0)
            {
                var answer = FVMsgBox.ShowMsg(string.Format(TextMsgNg.UnknownCode_OverrideEquipment_Message, code),
                    TextMsgNg.UnknownCode_OverrideEquipment_Title, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                if (answer == DialogResult.Yes)
                {
                    // The equipment picked in the search takes the scanned code (EquipmentSearchViewModel.Select).
                    ShowForCustomer(context, customer, typeof(IEquipmentSearchViewModel),
                        () => context.ViewParametersNotSerialized[ViewParameterNotSerialized.EquipmentSearchScannedCode] = code);
                }
                else if (answer == DialogResult.No)
                {
                    // The new equipment takes the scanned code (AddNewEquipmentViewModel.Product).
                    ShowForCustomer(context, customer, typeof(IAddNewEquipmentViewModel),
                        () => context.ViewParameters[ViewParameter.OsrProduct] = new ProductOrder { UnloadLocationBarcode = code });
                }
                return false;
            }

            var found = matches[0];
            var equipment = new SearchEquipment
            {
                UnloadLocationId = found.UnloadLocationId,
                UnloadLocationName = found.UnloadLocationName,
                Number = found.Number,
                ProductId = found.ArticleId,
                CustomerPos = found.CustomerPos,
                SelectedCustomerId = found.CustomerId,
                SelectedCustomerPos = found.CustomerPos,
            };
            if (equipmentFound != null)
            {
                equipmentFound(equipment);
                return true;
            }

            OpenEquipment(context, positions, osrTourPosition, equipment, code, scanner);
            return true;
        }

        /// <summary>
        /// Opens the equipment search or the new equipment for the customer; without one the OSR location
        /// search asks for the customer first, as Add equipment does. The scanned code is handed on only as the view
        /// opens, so a location search left without a pick leaves it to no equipment.
        /// </summary>
        private static void ShowForCustomer(IWorkContext context, Customer customer, Type viewModel, Action handOnCode)
        {
            if (customer != null)
            {
                handOnCode();
                UI.ShowViewModel(viewModel);
                return;
            }
            context.ViewParametersNotSerialized[ViewParameterNotSerialized.LocationSearchVmResult] = new Func<SearchLocation, bool>(location =>
            {
                context.ViewParameters[ViewParameter.Customer] = context.DB.Customer.getKundenDetails(location.Id, location.Pos, null);
                handOnCode();
                UI.ShowViewModel(viewModel);
                return true;
            });
            OsrUI.ShowLocationSearch();
        }

        /// <summary>
        /// Opens the equipment details for a delivery to the equipment (its booked line, else a new one), on the child
        /// order of the equipment's customer (or the OSR order itself).
        /// </summary>
        public static void OpenEquipment(IWorkContext context, List<TourPosition> positions, TourPosition osrTourPosition,
            SearchEquipment equipment, string code, IBarcodeScanner scanner)
        {
            var child = positions.FirstOrDefault(p => !p.IsLoading && p.DataId == equipment.SelectedCustomerId && p.DataPos == equipment.SelectedCustomerPos) ?? osrTourPosition;
            // An equipment booked before (scanned or picked) opens its booked line with its quantity.
            if (child?.Products.OfType<ProductOrder>().FirstOrDefault(p => p.TankNumber == equipment.UnloadLocationId) is { } booked)
            {
                Open(context, child, booked, scanner);
                return;
            }
            // The equipment's product with its name, unit and kind (a liquid counts in the refuel list's total).
            var article = new FVDB.Artikel.ArtikelDB().GetArtikelDetails(equipment.ProductId);
            var newProduct = article != null ? new ProductOrder(article) : new ProductOrder { ProductId = equipment.ProductId };
            newProduct.UnloadLocationName = equipment.UnloadLocationName;
            newProduct.UnloadLocationBarcode = code;
            newProduct.TankNumberFromUnloadPoint = equipment.Number;
            // The equipment is the sale line's tank (unload point), so each equipment sells on a line of its own.
            newProduct.TankNumber = equipment.UnloadLocationId;
            // The line is of the child order it is booked on, and so is the sale made of it.
            newProduct.OrderOrLoadingId = child?.Id ?? 0;
            Open(context, child, newProduct, scanner);
        }

        private static void Open(IWorkContext context, TourPosition position, ProductOrder product, IBarcodeScanner scanner)
        {
            scanner?.StopReceivingBarcodesFromLaserScanner();
            if (position != null)
                context.ViewParameters[ViewParameter.TourPosition] = position;
            context.ViewParameters[ViewParameter.OsrProduct] = product;
            UI.ShowViewModel<IEquipmentDetailsViewModel>();
        }

        private class EquipmentCodeDb : DbBase
        {
            public EquipmentCodeDb(IWorkContext context) : base(context.DB)
            {
            }

            public List<EquipmentItem> FindByBarcode(string code)
            {
                using (var select = CreateSelect())
                {
                    EquipmentItem.ConfigureSqlColumns(select);
                    select.WHERE().EQUAL(tAbladestelle.barcode, code);
                    return select.ExecuteQuery<EquipmentItem>();
                }
            }
        }
    }
}
