using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.Work;
using Newtonsoft.Json;

namespace DortaRia.Core.Messsystem.CompartmentData
{
    /// <summary>
    /// The loading being entered: where and since when it runs, and the safety checks answered for
    /// its articles until the loading is stored.
    /// </summary>
    [Serializable]
    public class Beladung
    {
        [NonSerialized]
        private IWorkContext _workContext;

        [JsonProperty]
        private readonly Dictionary<int, SafetyCheckData> _articleSafetyChecks = new Dictionary<int, SafetyCheckData>();

        [JsonProperty]
        private readonly Dictionary<int, List<CompartmentAdjustment>> _compartments = new Dictionary<int, List<CompartmentAdjustment>>();

        public Beladung(IWorkContext workContext)
        {
            _workContext = workContext;
            BeladeStart = DateTime.Now;
        }

        /// <summary>A loading restored from the view state gets its context again here.</summary>
        public void SetWorkContext(IWorkContext workContext) => _workContext = workContext;

        public DateTime BeladeStart { get; set; }

        public LoadLocation LoadLoc { get; set; }

        /// <summary>The compartments picked for the loaded lines (by the line's position), booked when the loading ends.</summary>
        public Dictionary<int, List<CompartmentAdjustment>> Compartments => _compartments;

        /// <summary>The article of the last stock booking, 0 when there is none.</summary>
        public int GetLastArticle() => LagerLadungDB.LastSetLagerstandAction?.artId ?? 0;

        public void AddArticleSafetyCheck(Article article, SafetyCheckData safetyCheckData)
            => _articleSafetyChecks[article.ID] = safetyCheckData;

        public SafetyCheckData GetArticleSafetyCheck(Article article)
            => _articleSafetyChecks.TryGetValue(article.ID, out var data) ? data : null;

        /// <summary>
        /// The answers kept for the article, else (when create is set) a new, unanswered check
        /// list of the loaded-article safety check.
        /// </summary>
        public SafetyCheckData GetOrCreateArtikelSafetyCheck(Article article, bool create)
        {
            var data = GetArticleSafetyCheck(article);
            if (data != null || !create)
                return data;
            return new SafetyCheckData(_workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.LoadedArticle, article.ID, article.Firma));
        }
    }
}
