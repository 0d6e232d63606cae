using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.Messsystem
{
    /// <summary>The measuring data stored for a flush.</summary>
    public class SpuelungsMsInfo
    {
        public int MessID { get; set; }
        public Messdaten Data { get; set; }
    }

    /// <summary>
    /// A flush (Spülung) of the hose from one product into another, at the depot (Lager) or at
    /// a customer (Kunde): the driver enters it in the flush dialog, the stock moves from the
    /// flushed product to the new one and the measuring data of the flush are stored.
    /// </summary>
    public class SpuelungsManager
    {
        private readonly IWorkContext _workContext;
        private readonly SpuelMode _mode;

        public SpuelungsManager(IWorkContext workContext, SpuelMode mode)
        {
            _workContext = workContext;
            _mode = mode;
        }

        /// <summary>Raised with each product whose stock the flush changed.</summary>
        public event Action<int> RefreshLagerStaende;

        /// <summary>
        /// The flush dialog for the product of the selection (and the one before it); null when
        /// the driver cancelled.
        /// </summary>
        public SpuelungsInfo Start(ArtSelectInfo artSelectInfo)
        {
            var articles = new[] { artSelectInfo.LastArtID, artSelectInfo.ArtID }
                .Where(id => id != 0)
                .Distinct()
                .Select(id => new ArtikelDB().GetArtikelDetails(id))
                .Where(a => a != null)
                .Select(a => new ArtikelDB.ArtInfo { ID = a.ID, ArtNr = a.Nr, KurzBez = a.KurzBez, Bez = a.Bezeichnung })
                .ToList();
            if (articles.Count == 0)
                return null;

            var dialog = UI.Resolve<IFlushDialog>();
            try
            {
                dialog.InitDialog(articles, _mode);
                var info = dialog.ShowDialog();
                if (info != null)
                    info.Mode = _mode;
                return info;
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Completes the flush: the quantity leaves the flushed product and goes to the new one,
        /// and the flush is stored as measuring data. Returns the flush, null when there was none.
        /// </summary>
        public SpuelungsInfo Start(ArtSelectInfo artSelectInfo, SpuelungsInfo spuelInfo)
        {
            if (spuelInfo == null || spuelInfo.Menge == 0)
                return null;
            var db = new LagerLadungDB(_workContext.DB.GetDeviceID(), _workContext.DB.GetSessID(), FvRegistry.Resolve<FVDB.Helper.ActiveDataInfo>()?.FahrerID ?? 0);
            var (from, to) = _mode == SpuelMode.Lager ? (LadungTyp.FlushDepotA, LadungTyp.FlushDepotB) : (LadungTyp.FlushCustomerA, LadungTyp.FlushCustomerB);
            var now = DateTime.Now;
            db.SetLagerstand(-spuelInfo.Menge, spuelInfo.FromArtID, false, now, 0, artSelectInfo.TourID, artSelectInfo.BeladeID, 0, 0, from);
            db.SetLagerstand(spuelInfo.Menge, spuelInfo.ToArtID, false, now, 0, artSelectInfo.TourID, artSelectInfo.BeladeID, 0, 0, to);
            StoreMsInfos(spuelInfo, artSelectInfo);
            RefreshLagerStaende?.Invoke(spuelInfo.FromArtID);
            RefreshLagerStaende?.Invoke(spuelInfo.ToArtID);
            Log.Trace($"Flush {spuelInfo.Menge} from article {spuelInfo.FromArtID} to {spuelInfo.ToArtID} ({_mode})", LogCategory.Register);
            return spuelInfo;
        }

        /// <summary>Stores the measuring data of the flush (one detail: the new product, from the flushed one).</summary>
        public SpuelungsMsInfo StoreMsInfos(SpuelungsInfo spuelInfo, ArtSelectInfo artSelectInfo)
        {
            var data = new Messdaten
            {
                ReceiptID = spuelInfo.BelegNr,
                TourID = artSelectInfo.TourID,
            };
            data.Add(new MessdatenDetails
            {
                SessId = _workContext.DB.GetSessID(),
                MessDatenEintrag = 1,
                ArtID = spuelInfo.ToArtID,
                ArtIDVon = spuelInfo.FromArtID,
                Menge = spuelInfo.Menge,
                MsDetailTyp = MessdatendetailsTyp.Spuelung,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now,
            });
            var id = new MessdatenDB().Store(_workContext.DB.GetSessID(), data);
            data.ID = id;
            return new SpuelungsMsInfo { MessID = id, Data = data };
        }
    }
}
