using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using Newtonsoft.Json;

namespace DortaRia.Core.Tour
{
    /// <summary>The order being delivered: its id, company and entries, and the register data of its lines.</summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class TourBestellung
    {
        [NonSerialized]
        private TourManager _tm;
        private int _lastIssuedEintrag;

        [JsonConstructor]
        private TourBestellung()
        {
        }

        public TourBestellung(TourManager tm)
        {
            _tm = tm;
        }

        private TourManager Tm => _tm ??= UI.Resolve<IWorkContext>().TM as TourManager;

        [JsonProperty]
        public TourBestellInfo BestellInfo { get; private set; } = new TourBestellInfo();

        /// <summary>The order being delivered (0 for a sale without order).</summary>
        public int tmGetBestellID() => TourManager.ActiveInfo?.BestellID ?? 0;

        /// <summary>The company of the order, else the one of the customer.</summary>
        public int tmGetBestellFirmenID()
        {
            var context = Tm.Context;
            if (context.DB.Order.GetBestellungFirmenID(Tm.TourID, tmGetBestellID(), out var firmenId) && firmenId != 0)
                return firmenId;
            return context.TempVerkauf.Customer?.Firma?.ID ?? 0;
        }

        /// <summary>
        /// A new entry number of the order for the article, below 1 as a line added on the device has
        /// it (Product.IsNew, Article.IsNew): below the lines of the sale and the numbers given before.
        /// </summary>
        public int tmGetNewBestellungID(int artID)
        {
            var context = Tm.Context;
            var inSale = context.TempVerkauf.Verkauf.Rows.Cast<DataRow>()
                .Select(r => r[(int)TONr.BestellEintrag] is int e ? e : 0)
                .DefaultIfEmpty(0).Min();
            _lastIssuedEintrag = Math.Min(inSale, _lastIssuedEintrag) - 1;
            return _lastIssuedEintrag;
        }

        /// <summary>A trailer parking place (way point) is done once reached: the stop is closed and the tour shown.</summary>
        public void HaengerstellPlatz()
        {
            SetState(TourState.Closed);
            Tm.BreakAndReturnToTour();
        }

        /// <summary>The order is not delivered: it is marked jumped over and the tour shown.</summary>
        public void tmJumpOverBestellung()
        {
            SetState(TourState.JumpOver);
            Tm.BreakAndReturnToTour();
        }

        internal void SetState(TourState state)
        {
            var bestellId = tmGetBestellID();
            if (bestellId != 0)
                Tm.Context.DB.Order.setBestellState(bestellId, Tm.TourID, state);
            var tourPosition = Tm.Context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            if (tourPosition != null && tourPosition.Id == bestellId && !tourPosition.IsLoading)
                tourPosition.OrderState = state;
            // Started again, the stop shown is a copy of the one the stops keep: that one takes the state and its lines too.
            foreach (var kept in TourPositionsLoader.LoadTourPositions(Tm.Context, Tm.TourID, false, false, true).Where(p => p.Id == bestellId && p != tourPosition))
            {
                kept.OrderState = state;
                if (tourPosition?.Id == bestellId)
                    kept.Products = tourPosition.Products;
            }
            _lastIssuedEintrag = 0;
            Tm.DataAvailableForExport = true;
        }
    }

    /// <summary>The register deliveries of the order's lines (by entry) and the planned quantities.</summary>
    [Serializable]
    public class TourBestellInfo
    {
        [JsonProperty]
        private readonly List<TourMSData> _msData = new List<TourMSData>();

        public void AddMSData(TourMSData data)
        {
            if (data != null)
                _msData.Add(data);
        }

        /// <summary>The register deliveries of the entry; artID 0 for those of any article.</summary>
        public List<TourMSData> GetTourMSData(int eintrag, int artID)
            => _msData.Where(d => d.Eintrag == eintrag && (artID == 0 || d.ArtID == artID)).ToList();

        public void Clear() => _msData.Clear();

        /// <summary>The ordered quantity of the entry of the active order (0 when not planned).</summary>
        public decimal GetBestellmengeByEintrag(int eintrag)
        {
            var context = UI.Resolve<IWorkContext>();
            return new TourStateDb(context).GetOrderedQuantity(context.TM.TourID, context.TM.Bestellung.tmGetBestellID(), eintrag);
        }

        /// <summary>More than ordered is delivered, or the article is not in the order at all.</summary>
        public bool IsAdditionalDeliveryRequired(Article article, decimal actualQuantity)
        {
            var eintrag = article?.TInfo?.BestellEintrag ?? 0;
            if (eintrag == 0)
                return actualQuantity > 0;
            return actualQuantity > GetBestellmengeByEintrag(eintrag);
        }
    }

    /// <summary>The loading being worked on.</summary>
    public class TourBeladung
    {
        private readonly TourManager _tm;

        public TourBeladung(TourManager tm)
        {
            _tm = tm;
        }

        public int BeladeIDLoaded => _tm.Context.DB.activeData.LoadingId;

        public bool IsInUse => _tm.TourWorkingMode == DispoInfo.workingModeTyp.beladen && BeladeIDLoaded != 0;

        /// <summary>
        /// Ends the loading: each loaded line goes into the stock on board (tLadung of type Loading with the load
        /// location, tour, loading and position, into the compartments picked for it) and is kept as the line's loaded
        /// quantity (tTourBeladungPart.mengeIst); the loading's stop is closed, its time kept, its paper printed where the
        /// company asks, and the tour shown.
        /// </summary>
        public void tmBeladungAbschliessen(TourPosition loading)
        {
            var context = _tm.Context;
            var ladung = context.DB.GetLagerLadungDB();
            var compartments = context.DB.svz.Compartments ? Compartments.CompartmentDb.LoadInventoryCompartments() : null;
            foreach (var line in loading.Products.Where(p => p.Sold))
            {
                foreach (var c in context.TempBeladung.Compartments.GetValueOrDefault(line.Pos) ?? [new CompartmentAdjustment { QuantityChange = (decimal)line.SoldAmount }])
                    ladung.SetLagerstand(c.QuantityChange, line.ProductId, true, DateTime.Now, context.TempBeladung.LoadLoc?.ID ?? 0, _tm.TourID, loading.Id, line.Pos, 0,
                        LadungTyp.Loading, kfzId: c.VehicleId, compartmentId: c.CompartmentId,
                        compartmentInventory: compartments?.GetCompartment(c.VehicleId, c.CompartmentId) is { } held ? held.CompartmentQuantity += c.QuantityChange : null);
                context.DB.TourLoading.SetLoadedQuantity(_tm.TourID, loading.Id, line.Pos, line.ProductId, (decimal)line.SoldAmount);
            }
            new TourStateDb(context).SetPartState(_tm.TourID, loading.AufbauId, loading.AufbauPartPos, TourAufbauState.Closed);
            loading.OrderState = TourState.Closed;
            // Started again, the loading shown is a copy of the one the stops keep: that one is closed too.
            foreach (var kept in TourPositionsLoader.LoadTourPositions(context, _tm.TourID, false, true, false).Where(p => p.IsLoading && p.Id == loading.Id && p != loading))
                kept.OrderState = TourState.Closed;
            context.TempBeladung.Compartments.Clear();
            // Booked: started again from here (the time and print dialogs below), the app resumes on the tour.
            Utils.ViewStateSaver.SaveViewStateTourOrDepotMenu();
            _tm.GUI.BeladungZeiteintrag(_tm.TourID, loading.Id, 0);
            _tm.PrintTour(context.DB.svz.PrintAfterLoadingFinished, Dortaria.TextMessage.TextMsgNg.Print_AfterLoading_Title);
            _tm.DataAvailableForExport = true;
            _tm.BreakAndReturnToTour();
        }
    }

    /// <summary>The build of the tour: the stop worked on and whether the tour was started.</summary>
    public class TourStructure
    {
        private readonly TourManager _tm;

        public TourStructure(TourManager tm)
        {
            _tm = tm;
        }

        /// <summary>The loading stop being worked on, null when it is no loading.</summary>
        public TourPositionLoading TourPositionLoading =>
            _tm.Context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition) as TourPositionLoading;

        /// <summary>True once a stop of the tour was worked on (done, jumped over or journaled).</summary>
        public bool tmTourGestartet() => new TourStateDb(_tm.Context).IsTourStarted(_tm.TourID);
    }

    /// <summary>The additional fields of the tour.</summary>
    public class TourZusatzfelder
    {
        private readonly TourManager _tm;

        public TourZusatzfelder(TourManager tm)
        {
            _tm = tm;
        }
    }

    /// <summary>The stock taking of the tour.</summary>
    public class TourInventur
    {
        private readonly TourManager _tm;

        public TourInventur(TourManager tm)
        {
            _tm = tm;
        }

        public int InventurID => _tm.Context.DB.activeData.InventurId;
    }

    /// <summary>The article conversions of the tour.</summary>
    public class TourArticleUmw
    {
        private readonly TourManager _tm;

        public TourArticleUmw(TourManager tm)
        {
            _tm = tm;
        }
    }

    /// <summary>The articles of the active order.</summary>
    public class TourBestellArticles
    {
        private readonly TourManager _tm;

        public TourBestellArticles(TourManager tm)
        {
            _tm = tm;
        }

        /// <summary>The order holds an article more than once (several tanks), so lines go by tank number.</summary>
        public bool MultiArticle => new TourStateDb(_tm.Context).HasArticleOnSeveralEntries(_tm.TourID, _tm.Bestellung.tmGetBestellID());

        /// <summary>Raised when the stock of an article in the order list changed (deleted: the line was removed).</summary>
        public event Action<Article, bool> ListChanged;

        public void RefreshList(Article selectArt, bool isDelete)
        {
            if (selectArt != null)
                FvRegistry.Resolve<LagerstandsView>()?.ResetArtikel(selectArt.ID);
            ListChanged?.Invoke(selectArt, isDelete);
        }
    }

    /// <summary>The tour and order rows the tour manager reads and writes.</summary>
    internal class TourStateDb : DbBase
    {
        public TourStateDb(IWorkContext context) : base(context.DB)
        {
        }

        public decimal GetOrderedQuantity(int tourId, int orderId, int entry)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tBestellInfo.menge);
                select.WHERE().EQUAL(tBestellInfo.tourID, tourId).AND().EQUAL(tBestellInfo.id, orderId)
                    .AND().EQUAL(tBestellInfo.eintrag, entry);
                using (var reader = select.Do())
                    return reader.Read() ? reader.GetDecimal(tBestellInfo.menge, 0m) : 0m;
            }
        }

        public bool HasArticleOnSeveralEntries(int tourId, int orderId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tBestellInfo.artikelID);
                select.WHERE().EQUAL(tBestellInfo.tourID, tourId).AND().EQUAL(tBestellInfo.id, orderId);
                var articles = select.ExecuteQuerySingleColumn<int>();
                return articles.Count != articles.Distinct().Count();
            }
        }

        public int CountOpenOrders(int tourId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tBestellung.id);
                select.WHERE().EQUAL(tBestellung.tourID, tourId).AND().IN(tBestellung.state, new[] { (int)TourState.Open, (int)TourState.Hold });
                return select.ExecuteCount();
            }
        }

        public bool IsTourStarted(int tourId)
        {
            if (tourId == 0)
                return false;
            using (var select = CreateSelect())
            {
                select.SELECT(tTourAblauf.id);
                select.WHERE().EQUAL(tTourAblauf.tourID, tourId);
                if (select.ExecuteCount() > 0)
                    return true;
            }
            using (var select = CreateSelect())
            {
                select.SELECT(tBestellung.id);
                select.WHERE().EQUAL(tBestellung.tourID, tourId).AND().NOTIN(tBestellung.state, new[] { (int)TourState.Open, (int)TourState.Hold });
                return select.ExecuteCount() > 0;
            }
        }

        public bool IsTourClosed(int tourId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tTour.state);
                select.WHERE().EQUAL(tTour.id, tourId);
                var state = select.ExecuteScalar<int>();
                return state is (int)TourState.Closed or (int)TourState.Sent or (int)TourState.ClosedByServer;
            }
        }

        /// <summary>Gives the part of the tour build its place in the tour.</summary>
        public void SetPartSort(int tourId, int aufbauId, int pos, int sort)
        {
            using (var update = CreateUpdate(DBTables.tTourAufbauPart))
            {
                update.Set(tTourAufbauPart.sortierung, sort);
                update.SetCondition(tTourAufbauPart.tourID, tourId);
                update.SetCondition(tTourAufbauPart.aufbauID, aufbauId);
                update.SetCondition(tTourAufbauPart.pos, pos);
                update.Execute();
            }
        }

        /// <summary>Sets the state of the part of the tour build (a loading's stop).</summary>
        public void SetPartState(int tourId, int aufbauId, int pos, TourAufbauState state)
        {
            using (var update = CreateUpdate(DBTables.tTourAufbauPart))
            {
                update.Set(tTourAufbauPart.state, (byte)state);
                update.SetCurrentDate(tTourAufbauPart.changeDate);
                update.SetCondition(tTourAufbauPart.tourID, tourId);
                update.SetCondition(tTourAufbauPart.aufbauID, aufbauId);
                update.SetCondition(tTourAufbauPart.pos, pos);
                update.Execute();
            }
        }

        /// <summary>Sets the tour's state, marked (skz 0) for the next export to send it.</summary>
        public void SetTourState(int tourId, TourState state)
        {
            using (var update = CreateUpdate(DBTables.tTour))
            {
                update.Set(tTour.state, (byte)state);
                update.Set(tTour.skz, 0);
                update.SetCurrentDate(tTour.changeDate);
                update.SetCondition(tTour.id, tourId);
                update.Execute();
            }
        }
    }
}
