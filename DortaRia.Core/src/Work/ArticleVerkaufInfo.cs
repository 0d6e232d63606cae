using DortaRia.Core.Work.Articles;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// What the current sale or loading holds for one of its lines besides the line itself: the
    /// article, the compartments it was taken from or put into, and the items read for it.
    /// </summary>
    [Serializable]
    public class ArticleVerkaufInfo
    {
        public ArticleVerkaufInfo(Article art)
        {
            Art = art;
        }

        public Article Art { get; set; }

        /// <summary>Changes of the compartments' stock this line makes; null when it uses none.</summary>
        public List<CompartmentAdjustment> Compartments { get; set; }

        [NonSerialized]
        private TourArticleLoadInfo _tourArticleLoadInfo = new TourArticleLoadInfo();

        public TourArticleLoadInfo TourArticleLoadInfo => _tourArticleLoadInfo ??= new TourArticleLoadInfo();
    }
}
