/*
 * Serves as the abstract, bindable base for a product line that belongs to either an order or a
 * loading, as chosen by the subclass through IsLoading. Data comes in from a DataRow through the
 * abstract column indexer (Set), from an Article (SetDataFromArticle), or from an article
 * conversion (Update). The tax fields can also be copied from another Product. From these values
 * the class derives the effective tax, net and gross prices, line sums and whether the line is
 * still open. Many setters also announce the properties that depend on them. Delete-undo, detail
 * display and quick editing are wired in through delegates and commands that the owning view
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using MvvmCross.Commands;
using Newtonsoft.Json;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Messsystem;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using Customer = DortaRia.Core.Work.Customer;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public abstract class Product : INotifyPropertyChanged, IProductWithEmptyInformation, ICloseableWithUndoOption
    {
        private string _name;
        private string _text;
        [JsonProperty]
        private string _currency;
        private string _loadNr;
        private double _soldAmount;
        private bool _sold;
        private bool _needsCompartmentData;
        private bool _sprayFillUsed;
        private int _salePos;
        private bool _isTextProduct;
        private bool _needsManualInput;
        public const int DefaultColor = 0;
        /// <summary>
        /// A delegate cannot be serialized, so after deserialization this stays null until it is
        /// assigned again.
        /// </summary>
        [NonSerialized]
        private Action<Product> _undoDeleteAction;
        private bool _deletePending;
        private bool _showTankNumberFromUnloadPoint;
        private bool _showBulkPlantTankId;

        /// <summary>
        /// This indexer is write-only. Set feeds it each DataRow column by position, and each
        /// subclass maps the indices to its properties.
        /// </summary>
        public abstract object this[int columnIndex] { set; }

        public int OrderOrLoadingId { get; set; }

        public int Pos { get; set; }

        public int SequenceNumber { get; set; }

        public int ProductId { get; set; }

        public string ProductNumber { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;                
                // The value is stored on the calling thread, but the notification is posted to the
                // UI thread because EditDetails assigns Name from a worker thread.
                UI.RunOnUiThread(() => RaisePropertyChanged());
            }
        }

        public string ShortName { get; set; }

        public string ProductUnit { get; set; }
        
        public decimal PlannedAmount { get; set; }

        public decimal OrderedAmount { get; set; }

        public string PlannedUnit { get; set; }

        public Guid? AllocatedStockID { get; set; }
        public int? AllocatedProductID { get; set; }

        public Customer Customer { get; set; }

        public int TankNumber { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged();
            }
        }

        public double PricePerUnitExcl { get; set; }

        [JsonIgnore]
        public string Currency
        {
            get { return GetCurrency(); }
            set { _currency = value; }
        }

        /// <summary>
        /// The currency is resolved lazily from SVZ, with "€" used when SVZ cannot be resolved or
        /// has no name. An empty string counts as unset. The result is cached in _currency, and
        /// because that field is serialized, later SVZ changes are not picked up.
        /// </summary>
        private string GetCurrency()
        {
            if (string.IsNullOrEmpty(_currency))
            {
                _currency = FvRegistry.Resolve<SVZ>()?.WaehrungsBezeichnung ?? "€";
            }

            return _currency;
        }

        public double AmountFactor { get; set; }

        public bool IsLiquid { get; set; }

        public double Weight { get; set; }

        /// <summary>
        /// Tax from product (will be overwritten by tax from order or tax from customer (if available)
        /// </summary>
        public decimal TaxFromProduct { get; set; }

        /// <summary>
        /// Tax from order (higher priority than customer tax or tax from product
        /// </summary>
        public decimal? TaxFromOrder { get; set; }

        /// <summary>
        /// Tax from customer (overwrites tax from product
        /// </summary>
        public decimal? TaxFromCustomer { get; set; }

        /// <summary>
        /// Preference order: 1. Order 2. Customer 3. Article
        /// </summary>
        public decimal Tax => TaxFromOrder ?? TaxFromCustomer ?? TaxFromProduct;
        
        /// <summary>
        /// For example, a net price of 10 at 20 % tax gives 10 × 1.2 = 12.
        /// </summary>
        public double PricePerUnitIncl => PricePerUnitExcl * (1 + (double)Tax/ 100);

        /// <summary>
        /// SpecialCompanyConfig.Total decides whether prices are shown gross or net.
        /// </summary>
        public double PricePerUnit => SpecialCompanyConfig.Total ? PricePerUnitIncl : PricePerUnitExcl;

        /// <summary>
        /// The price applies per AmountFactor units and uses the sold amount only once the line is
        /// sold. For example, 12 per 100 units with 250 sold gives 12 × 250 / 100 = 30. An
        /// AmountFactor of 0 gives infinity or NaN, not an exception.
        /// </summary>
        public double PriceSum => PricePerUnit 
            * (double)(Sold ? SoldAmount : (double)PlannedAmount) / AmountFactor;

        public double PriceSumIncl => PricePerUnitIncl 
            * (double)(Sold ? SoldAmount : (double)PlannedAmount) / AmountFactor;

        public string LoadNr
        {
            get { return _loadNr; }
            set
            {
                _loadNr = value;
                RaisePropertyChanged();
            }
        }

        public string Unit
        {
            // The planned unit takes precedence over the product's own unit.
            get { return PlannedUnit ?? ProductUnit; }
        }

        /// <summary>
        /// The format "0.##" drops trailing zeros and rounds to two places, so 3.456 becomes "3.46"
        /// followed by the unit.
        /// </summary>
        public string AmountWithUnit => $"{PlannedAmount:0.##} {PlannedUnit ?? ProductUnit}";

        public string CurrencyFactorUnit
        {
            get
            {
                // With a factor of 1 this reads "€/unit". With a factor of 100 it reads "€/100
                // unit".
                return AmountFactor == 1
                    ? Currency + "/" + Unit
                    : $"{Currency}/{AmountFactor} {this.Unit}";
            }
        }

        public double StockAmount { get; set; }

        /// <summary>
        /// Tatsächlich verkaufte Menge in Basiseinheit
        /// </summary>
        public double SoldAmount
        {
            get { return _soldAmount; }
            set
            {
                _soldAmount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// For Stock
        /// </summary>
        public double InitialSoldAmount { get; set; }

        /// <summary>
        /// Which of the booked products is used
        /// </summary>
        public DrBooked Booked { get; set; }

        public bool StockControll { get; set; }

        public double StartTourAmount { get; set; }

        public bool NoStock { get; set; }

        public int CompanyId { get; set; }
        public string CompanyShortDesc { get; set; }
        public bool IsPumpout { get; set; }

        public bool Sold
        {
            get
            {
                // Text products always count as sold, so IsOpen never holds them open for being
                // unsold, and their sums use SoldAmount.
                if(IsTextProduct)
                    return true;
                return _sold;
            }
            set
            {
                _sold = value;
                RaisePropertyChanged();
                // Only PriceSum and IsOpen are re-announced. PriceSumIncl is not.
                RaisePropertyChanged(nameof(PriceSum));
                RaisePropertyChanged(nameof(IsOpen));
            }
        }

        public bool NeedsCompartmentData
        {
            get { return _needsCompartmentData; }
            set
            {
                _needsCompartmentData = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsOpen));
            }
        }

        public bool SprayFillUsed
        {
            get { return _sprayFillUsed; }
            set
            {
                _sprayFillUsed = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsOpen));
            }
        }

        public VerkTempLine SaleTempLine { get; set; }

        /// <summary>
        /// Any single condition keeps the line open. For example, a sold line that still needs
        /// compartment data is open.
        /// </summary>
        public bool IsOpen => !Sold || NeedsCompartmentData || NeedsSprayFillInput || NeedsManualInput || ShouldCreateOverageProduct;

        private bool NeedsSprayFillInput
        {
            get
            {
                // The test environment never asks for spray-fill input. Otherwise input is needed
                // when spray fill was used with nothing sold and either zero quantities are not
                // allowed or a bulk quantity exists. SaleTempLine is read only when zero
                // quantities are allowed.
                var context = UI.Resolve<IWorkContext>();
                if (context.IsTestbed)
                {
                    return false;
                }
                return SprayFillUsed && SoldAmount == 0 && (!context.DB.svz.Menge0Erlauben || SaleTempLine.SprayFillBulkQuantity > 0);
            }
        }

        public int SalePos
        {
            get { return _salePos; }
            set
            {
                _salePos = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A position of 0 or less marks a line that has no stored order or loading position yet.
        /// </summary>
        public bool IsNew => Pos < 1;

        public bool IsTextProduct
        {
            get { return _isTextProduct; }
            set
            {
                _isTextProduct = value;
                RaisePropertyChanged();
            }
        }

        public bool NeedsManualInput
        {
            get { return _needsManualInput; }
            set
            {
                // Notifications are sent only on an actual change, and only for IsOpen, not for
                // NeedsManualInput itself.
                if (value != _needsManualInput)
                {
                    _needsManualInput = value;
                    RaisePropertyChanged(nameof(IsOpen));
                }
            }
        }

        public int Color { get; set; }

        public ArtikelProductGroup ProduktGroup { get; set; }
        public double? Temperature { get; set; }

        public byte? FillLevel { get; set; }

        public bool ProductNameOverridden { get; set; }

        public bool ProductNameEdited { get; set; }        

        public string AdditionalFieldsInfo { get; set; }

        public byte QuantityDecimalPlaces { get; set; }

        public int MaxAllowedQty { get; set; }

        [JsonIgnore]
        public Action<Product> UndoDeleteAction
        {
            get => _undoDeleteAction;
            set => _undoDeleteAction = value;
        }

        /// <summary>
        /// This command and UndoCloseCommand both call UndoDeleteAction with this product. A new
        /// command is built on each read.
        /// </summary>
        public IMvxCommand UndoDeleteCommand => new MvxCommand(() => UndoDeleteAction.Invoke(this));

        public bool DeletePending
        {
            get { return _deletePending; }
            set
            {
                _deletePending = value;
                RaisePropertyChanged(nameof(DeletePending));
                // ClosePending only mirrors DeletePending, so it is announced together with it.
                RaisePropertyChanged(nameof(ClosePending));
            }
        }

        private bool _showPrice = true;

        public bool ShowPrice
        {
            get { return _showPrice; }
            set
            {
                _showPrice = value;
                RaisePropertyChanged(nameof(ShowPrice));
            }
        }

        /// <summary>
        /// The empty-product amount replaces the price only when prices are hidden and a linked
        /// empty product has a nonzero sold amount.
        /// </summary>
        public bool ShowEmptyProductAmount => !ShowPrice && EmptyProduct != null && EmptyProduct.SoldAmount != 0;

        public string TankNumberFromUnloadPoint { get; set; }
        public bool ShowTankNumberFromUnloadPoint
        {
            // The global display option is read on every get, so all three conditions (flag,
            // option and a nonempty tank number) must hold at that moment.
            get => _showTankNumberFromUnloadPoint && UI.Resolve<IWorkContext>().DB.svz.ProductListTankDisplayOptions.HasFlag(ProductListTankDisplayOptions.ShowTankNumber) && !string.IsNullOrEmpty(TankNumberFromUnloadPoint);
            set
            {
                _showTankNumberFromUnloadPoint = value;
                RaisePropertyChanged(nameof(ShowTankNumberFromUnloadPoint));
            }
        }

        public string BulkPlantTankId { get; set; }
        public bool ShowBulkPlantTankId
        {
            get => _showBulkPlantTankId && !string.IsNullOrEmpty(BulkPlantTankId);
            set
            {
                _showBulkPlantTankId = value;
                RaisePropertyChanged(nameof(ShowBulkPlantTankId));
            }
        }

        public bool ClosePending => DeletePending;

        public int? VehicleId { get; set; }

        public int? CompartmentId { get; set; }

        public string ShortNameWithCompartmentId => CompartmentId == null ? ShortName : $"[C{CompartmentId}] {ShortName}";

        public List<CustomerContract> CustomerContracts { get; set; }
        public int? CustomerContractID { get; set; }

        public bool IsOverageProduct { get; set; }

        public bool KeepOverageInCurrentProduct { get; set; }

        public bool IsSoldAmountGreaterThanContractQuantity { get; set; }

        /// <summary>
        /// This feeds IsOpen. A sold amount above the contract quantity keeps the line open unless
        /// the overage is kept in this product.
        /// </summary>
        private bool ShouldCreateOverageProduct => !KeepOverageInCurrentProduct && IsSoldAmountGreaterThanContractQuantity;

        public bool ShowTankInfo { get; set; }
        public bool HideTankLabel { get; set; }
        public string TankInfo { get; set; }

        [JsonIgnore]
        public QuickEditProductProperties QuickEdit { get; set; }

        /// <summary>
        /// The setters run here, but no handler can be subscribed yet, so their events reach
        /// nobody.
        /// </summary>
        protected Product()
        {
            Sold = false;
            NeedsManualInput = false;
        }

        public void SetQuickEditEnabled(bool enabled = true)
        {
            // Enabling again keeps the existing QuickEdit instance. Disabling drops it.
            QuickEdit = enabled ? (QuickEdit ?? new QuickEditProductProperties(this)) : null;
        }

        public void Set(DataRow dr)
        {
            // The number of columns comes from ItemArray, so the subclass indexer must accept
            // every index the row has.
            for (int i = 0; i < dr.ItemArray.Length; i++)
            {
                this[i] = dr[i];
            }
        }

        [JsonIgnore]
        public Action<Product, bool, bool, MsSendInfo> ShowDetailsAction { get; set; }

        public IMvxCommand ShowDetailsCommand => new MvxCommandWithWaitDialog(() => ShowDetailsAction?.Invoke(this, true, false, null), "SPD1");

        public IMvxCommand EditDetailsCommand => new MvxCommand(EditDetails);

        private void EditDetails()
        {
            var dialog = UI.Resolve<INewProductTextDialog>();

            // ShowDialog is called on a new thread, and its return value is assigned to Name from
            // that thread.
            new Thread(() =>
            {
                Name = dialog.ShowDialog(Pos, Name);
            }).Start();
        }

        public IMvxCommand UndoCloseCommand => new MvxCommand(() => UndoDeleteAction.Invoke(this));

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region IProductWithEmptyInformation

        /// <summary>
        /// Only the identity, names and units are replaced by those of the converted article.
        /// Prices, tax and amounts stay as they were.
        /// </summary>
        internal void Update(UmwandelArtikel umwArt)
        {
            ProductId = umwArt.NewArtID;
            ProductNumber = umwArt.NewArtNr;
            Name = umwArt.NewBez;
            ShortName = umwArt.NewKurzBez;
            PlannedUnit = umwArt.NewMengenEinheit;
            ProductUnit = umwArt.NewMengenEinheit;
        }

        /// <summary>
        /// The Name setter posts a UI notification. An existing CustomerContractID is kept when the
        /// article has none. Pos and OrderOrLoadingId come from the loading or order fields of
        /// TInfo depending on IsLoading, and stay unchanged without TInfo.
        /// </summary>
        public void SetDataFromArticle(Article article)
        {
            ProductId = article.ID;
            ProductNumber = article.Nr;
            Name = article.Bezeichnung;
            ShortName = article.KurzBez;
            ProductUnit = article.MengeEinheit;
            TankNumber = article.TankNr;
            
            if (article.Abladestelle != null)
            {
                SetDataFromUnloadPoint(article.Abladestelle);
            }
            
            // The decimal price, factor and weight are converted to double here.
            PricePerUnitExcl = (double)article.Preis;
            AmountFactor = (double)article.ProMenge;

            IsLiquid = article.liquid;
            Weight = (double)article.GesamtGewicht;
            NoStock = article.noLager;
            TaxFromProduct = article.MwSt;
            Color = article.Color;
            QuantityDecimalPlaces = article.QuantityDecimalPlaces;
            IsEmptyProduct = article.istLeergut;
            EmptyProductId = article.Gegenartikel;
            Customer = article.Customer;
            MaxAllowedQty = article.MaxAllowedQty;
            if (article.Firma != null)
            {
                CompanyId = article.Firma.ID;
                CompanyShortDesc = article.Firma.KurzBez;
            }
            if (article.TInfo != null)
            {
                Pos = IsLoading ? article.TInfo.BeladePos : article.TInfo.BestellEintrag;
                OrderOrLoadingId = IsLoading ? article.TInfo.BeladeID : article.TInfo.BestellID;
            }
            if (article.CustomerContractID.HasValue)
            {
                CustomerContractID = article.CustomerContractID;
            }
        }

        /// <summary>
        /// Copies only the three tax sources, so Tax resolves the same way as on the given product.
        /// A null product changes nothing.
        /// </summary>
        public void FillDataThatIsNotPartOfDataRow(Product product)
        {
            if (product == null)
            {
                return;
            }
            TaxFromProduct = product.TaxFromProduct;
            TaxFromCustomer = product.TaxFromCustomer;
            TaxFromOrder = product.TaxFromOrder;
        }

        public bool QuantityAllowsDecimalInput => this.QuantityDecimalPlaces > 0;
        #endregion

        public override string ToString()
        {
            return Name;
        }

        public abstract string AmountInfo { get; }

        public abstract bool IsLoading { get; }

        public int EmptyProductId 
        { 
            get { return _emptyProductId; }
            set
            {
                _emptyProductId = value;
                RaisePropertyChanged(nameof(EmptyProductId));
            }
        }

        public bool IsEmptyProduct { get; set; }
        public Product EmptyProduct { get; set; }

        /// <summary>
        /// Assigning an IProductWithEmptyInformation that is not a Product throws
        /// InvalidCastException.
        /// </summary>
        IProductWithEmptyInformation IProductWithEmptyInformation.EmptyProduct 
        { 
            get => EmptyProduct;
            set => EmptyProduct = (Product)value;
        }
        private int _emptyProductId;

        /// <summary>
        /// A passed article is modified in place: its TInfo is replaced, and for order lines its
        /// TankNr is overwritten. Without an article, a new one carrying only ProductId is used.
        /// </summary>
        public Article GetArticleForSafetyCheck(Article article = null)
        {
            var arti = article ?? new Article() { ID = ProductId };
            var tourInfo = new TourInfo();
            if (IsLoading)
            {
                tourInfo.SetBeladung(OrderOrLoadingId, Pos);
            }
            else
            {
                // set tank number for order
                arti.TankNr = TankNumber;
                tourInfo.SetBestellung(OrderOrLoadingId, Pos);
            }
            arti.TInfo = tourInfo;
            return arti;
        }

        public void SetDataFromUnloadPoint(Abladestelle unloadPoint)
        {
            // A null unload point clears the tank number. TankInfo changes only when the
            // ShowTankInfo option is set, and otherwise keeps its previous value.
            TankNumberFromUnloadPoint = unloadPoint?.TankNr;
            if (UI.Resolve<IWorkContext>().DB.svz.ProductListTankDisplayOptions.HasFlag(ProductListTankDisplayOptions.ShowTankInfo))
            {
                TankInfo = unloadPoint?.TankInfo;
            }
        }

        public void SetDataFromBulkPlantTank(BulkPlantTank bulkPlantTank)
        {
            // A null tank clears the id, which also hides it through ShowBulkPlantTankId.
            BulkPlantTankId = bulkPlantTank?.TankID;
        }

    }
}
