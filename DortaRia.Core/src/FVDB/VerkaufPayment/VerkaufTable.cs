using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Messsystem.CompartmentData;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using Newtonsoft.Json;

namespace DortaRia.Core.FVDB.VerkaufPayment
{
    /// <summary>
    /// The sale being entered for a customer: its lines (Verkauf, one row per line in TONr column
    /// order) with what each line holds besides (ArtVerkInfo, keyed by the line's Eintrag), the
    /// customer, the card used, the safety checks answered and the register data not yet booked.
    /// It stays in use from the customer's selection until resetData.
    /// </summary>
    [Serializable]
    public class VerkaufTable
    {
        [NonSerialized]
        private IWorkContext _workContext;

        [JsonProperty]
        private readonly Dictionary<int, SafetyCheckData> _articleSafetyChecks = new Dictionary<int, SafetyCheckData>();

        public VerkaufTable(IWorkContext workContext)
        {
            _workContext = workContext;
            Verkauf = CreateVerkaufTable();
        }

        [JsonConstructor]
        private VerkaufTable() : this(null)
        {
        }

        /// <summary>A sale restored from the view state gets its context again here.</summary>
        public void SetWorkContext(IWorkContext workContext) => _workContext = workContext;

        [JsonProperty]
        public DataTable Verkauf { get; private set; }

        [JsonProperty]
        public Dictionary<int, ArticleVerkaufInfo> ArtVerkInfo { get; private set; } = new Dictionary<int, ArticleVerkaufInfo>();

        public Customer Customer { get; set; }

        public ECInfo CardInfo { get; set; }

        /// <summary>The customer's safety check answers; null until it was asked.</summary>
        public SafetyCheckData SafetyCheck { get; set; }

        public SafetyCheckResult CustSafetyCheckResult { get; set; }

        /// <summary>The ids and receipt number of a stored sale loaded again (reprint, cancellation); null for a new sale.</summary>
        public VerkaufIDBelegNr VerkaufIDs { get; private set; }

        [JsonIgnore]
        public TotalizerManager TotalizerManagerForSaleStart { get; private set; }

        /// <summary>Register deliveries received for this sale and not yet booked.</summary>
        public List<TourMSData> PendingTourMSDataFromRegister { get; } = new List<TourMSData>();

        /// <summary>Orders sent to the register for this sale whose delivery was not yet received.</summary>
        public List<Order> PendingOrdersFromRegister { get; } = new List<Order>();

        private static DataTable CreateVerkaufTable()
        {
            var table = new DataTable("Verkauf");
            foreach (TONr column in Enum.GetValues(typeof(TONr)))
            {
                Type type;
                switch (column)
                {
                    case TONr.ArtNr:
                    case TONr.Bez:
                    case TONr.Text:
                        type = typeof(string);
                        break;
                    case TONr.Menge:
                    case TONr.Menge_Mehr:
                    case TONr.Preis:
                    case TONr.Rabatt:
                    case TONr.MwSt:
                        type = typeof(decimal);
                        break;
                    case TONr.IsText:
                    case TONr.TankFull:
                        type = typeof(bool);
                        break;
                    default:
                        type = typeof(int);
                        break;
                }

                var dataColumn = table.Columns.Add(column.ToString(), type);
                dataColumn.AllowDBNull = true;
            }

            return table;
        }

        /// <summary>A customer is chosen or lines exist.</summary>
        public bool IsInUse() => Customer != null || Verkauf.Rows.Count > 0;

        /// <summary>Forgets the sale: lines, customer, card, answers and register data.</summary>
        public void resetData()
        {
            Verkauf.Rows.Clear();
            ArtVerkInfo.Clear();
            _articleSafetyChecks.Clear();
            Customer = null;
            CardInfo = null;
            SafetyCheck = null;
            CustSafetyCheckResult = SafetyCheckResult.NotInit;
            VerkaufIDs = null;
            TotalizerManagerForSaleStart = null;
            PendingTourMSDataFromRegister.Clear();
            PendingOrdersFromRegister.Clear();
        }

        public void SetVerkaufIDs(VerkaufIDBelegNr verkaufIDs) => VerkaufIDs = verkaufIDs;

        /// <summary>Adds a line in the TONr columns; returns its Eintrag (1, 2, …).</summary>
        public int AddLine(Article article, decimal menge, decimal mengeMehr, string text = null)
        {
            int eintrag = Verkauf.Rows.Count == 0 ? 1 : Verkauf.Rows.Cast<DataRow>().Max(r => (int)r[(int)TONr.Eintrag]) + 1;
            var row = Verkauf.NewRow();
            row[(int)TONr.Eintrag] = eintrag;
            row[(int)TONr.ArtID] = article?.ID ?? 0;
            row[(int)TONr.ArtNr] = article?.Nr;
            row[(int)TONr.Bez] = article?.Bezeichnung;
            row[(int)TONr.Menge] = menge;
            row[(int)TONr.Menge_Mehr] = mengeMehr;
            row[(int)TONr.Preis] = article?.Preis ?? 0m;
            row[(int)TONr.Rabatt] = 0m;
            row[(int)TONr.MwSt] = article?.MwSt ?? 0m;
            row[(int)TONr.Text] = text;
            row[(int)TONr.IsText] = article == null;
            row[(int)TONr.TankNr] = article?.TankNr ?? 0;
            row[(int)TONr.BestellID] = article?.TInfo?.BestellID ?? 0;
            row[(int)TONr.BestellEintrag] = article?.TInfo?.BestellEintrag ?? 0;
            row[(int)TONr.CustomerContractID] = (object)article?.CustomerContractID ?? DBNull.Value;
            row[(int)TONr.UnloadPointCustomerPos] = article?.UnloadPointCustomerPos ?? 0;
            Verkauf.Rows.Add(row);
            if (article != null)
                ArtVerkInfo[eintrag] = new ArticleVerkaufInfo(article);
            return eintrag;
        }

        /// <summary>Removes the article's lines at the order position (all of the article's lines for position 0).</summary>
        public void RemoveArticle(int productId, int pos)
        {
            foreach (var row in Verkauf.Rows.Cast<DataRow>().ToList())
            {
                if ((int)row[(int)TONr.ArtID] != productId || (pos != 0 && (int)row[(int)TONr.BestellEintrag] != pos))
                    continue;
                ArtVerkInfo.Remove((int)row[(int)TONr.Eintrag]);
                Verkauf.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Sets the text of the sale's text line with the text article number; without a number the
        /// text is a new line of its own at the order position.
        /// </summary>
        public void SetText(int bestellEintrag, string textArticleNr, string text)
        {
            var row = textArticleNr == null ? null : GetAllTextArticles().FirstOrDefault(r => r[(int)TONr.ArtNr] as string == textArticleNr);
            if (row == null)
            {
                int eintrag = AddLine(null, 0m, 0m, text);
                row = Verkauf.Rows.Cast<DataRow>().First(r => (int)r[(int)TONr.Eintrag] == eintrag);
                row[(int)TONr.BestellEintrag] = bestellEintrag;
                row[(int)TONr.ArtNr] = textArticleNr;
            }

            row[(int)TONr.Text] = text;
        }

        /// <summary>The text lines, in line order.</summary>
        public IEnumerable<DataRow> GetAllTextArticles() =>
            Verkauf.Rows.Cast<DataRow>().Where(r => r[(int)TONr.IsText] is bool isText && isText).OrderBy(r => (int)r[(int)TONr.Eintrag]);

        public string getText(DataRow line) => line?[(int)TONr.Text] as string;

        /// <summary>The tanks already delivered to in this sale: tank number and customer position of the unload point.</summary>
        public ICollection<(int TankNumber, int CustomerPos)> GetAlreadyUsedTanks() =>
            Verkauf.Rows.Cast<DataRow>()
                .Where(r => !(r[(int)TONr.IsText] is bool isText && isText) && (int)r[(int)TONr.TankNr] != 0)
                .Select(r => ((int)r[(int)TONr.TankNr], (int)r[(int)TONr.UnloadPointCustomerPos]))
                .ToHashSet();

        /// <summary>Keeps the answer on the lines of the article for the same tank, contract and unload point.</summary>
        public void UpdateTankFullResponse(int artId, int tankNr, int? customerContractId, int unloadPointCustomerPos, bool notFull)
        {
            foreach (DataRow row in Verkauf.Rows)
            {
                var contract = row[(int)TONr.CustomerContractID] as int?;
                if ((int)row[(int)TONr.ArtID] == artId && (int)row[(int)TONr.TankNr] == tankNr && contract == customerContractId &&
                    (int)row[(int)TONr.UnloadPointCustomerPos] == unloadPointCustomerPos)
                {
                    row[(int)TONr.TankFull] = notFull;
                }
            }
        }

        /// <summary>Names the sale's articles in the customer's language where it has texts for them.</summary>
        public void LoadCultureInfo(TableStrings artikelStrings)
        {
            if (artikelStrings == null)
                return;
            foreach (var info in ArtVerkInfo)
            {
                info.Value.Art?.LoadCultureInfo(artikelStrings);
                var row = Verkauf.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r[(int)TONr.Eintrag] == info.Key);
                if (row != null && info.Value.Art != null)
                    row[(int)TONr.Bez] = info.Value.Art.Bezeichnung;
            }
        }

        /// <summary>
        /// Reduces the stock of the lines' exchange articles (Gegenartikel), which the lines list
        /// does not show, by the lines' quantities: for the article's lines, or all lines when null.
        /// </summary>
        public void ErsatzArtikelAusbuchen(Article article)
        {
            var lagerLadung = new LagerLadungDB(_workContext.DB.GetDeviceID(), _workContext.DB.GetSessID(),
                FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
            foreach (var info in ArtVerkInfo.Where(i => i.Value.Art != null && (article == null || i.Value.Art.ID == article.ID)))
            {
                var art = info.Value.Art;
                if (art.Gegenartikel <= 0 || art.istLeergut)
                    continue;
                var row = Verkauf.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r[(int)TONr.Eintrag] == info.Key);
                decimal menge = row == null ? 0m : (decimal)row[(int)TONr.Menge];
                if (menge != 0m)
                {
                    lagerLadung.SetLagerstand(-menge, art.Gegenartikel, false, DateTime.Now, 0, _workContext.TM?.TourID ?? 0, 0, 0,
                        VerkaufIDs?.VerkaufID ?? 0, LadungTyp.Sale);
                }
            }
        }

        public void AddArticleSafetyCheck(Article article, SafetyCheckData safetyCheckData)
            => _articleSafetyChecks[article.ID] = safetyCheckData;

        public SafetyCheckData GetArticleSafetyCheck(Article article)
            => _articleSafetyChecks.TryGetValue(article.ID, out var data) ? data : null;

        /// <summary>
        /// The answers kept for the article, else (when create is set) a new, unanswered check list
        /// of the sale-product safety check.
        /// </summary>
        public SafetyCheckData GetOrCreateArtikelSafetyCheck(Article article, bool create)
        {
            var data = GetArticleSafetyCheck(article);
            if (data != null || !create)
                return data;
            return new SafetyCheckData(_workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.SaleProduct, article.ID, article.Firma));
        }

        /// <summary>
        /// Stores the customer's answers as the order's result and each article's answers as an
        /// order item result of the current tour position; the company is the customer's when none
        /// is given.
        /// </summary>
        public void SaveSafetyCheckOrderAndOrderItem(Work.Firma company)
        {
            company ??= Customer?.Firma;
            var tourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            int tourId = tourPosition?.TourId ?? _workContext.TM?.TourID ?? 0;
            int aufbauId = tourPosition?.AufbauId ?? 0;
            int aufbauPartPos = tourPosition?.AufbauPartPos ?? 0;
            if (SafetyCheck?.SafetyCheckList?.Count > 0)
            {
                _workContext.DB.SafetyResult.SaveSafetyResultTourPosition(company, SafetyGroup.Order, tourId, aufbauId, aufbauPartPos,
                    SafetyCheck.InfoText, SafetyCheck.SafetyCheckList);
            }

            foreach (var articleCheck in _articleSafetyChecks.Values.Where(c => c?.SafetyCheckList?.Count > 0))
            {
                _workContext.DB.SafetyResult.SaveSafetyResultTourPosition(company, SafetyGroup.OrderItem, tourId, aufbauId, aufbauPartPos,
                    articleCheck.InfoText, articleCheck.SafetyCheckList);
            }
        }

        /// <summary>Asks the registers for the totalizers at the start of the sale (forced even where requests are not supported).</summary>
        public void CreateTotalizerManagerForSaleStart(bool force)
        {
            TotalizerManagerForSaleStart = _workContext.GlobalTotalizerManager.Create(GetTotalizersType.ActiveTotalizers, TotalizerType.SaleStart, null, force);
        }
    }
}
