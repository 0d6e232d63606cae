namespace DortaRia.Core.Work.Articles
{
    /// <summary>One tagged item of an article (a tArtikelItem, e.g. a gas cylinder) read while loading.</summary>
    public class ArticleItemLoadInfo
    {
        /// <summary>tArtikelItem.id of the item.</summary>
        public string ArtikelItemID { get; set; }

        public string Code { get; set; }

        public DateTime? NextInspectionDate { get; set; }
    }

    /// <summary>The items read for one article of a loading, keyed by item id so an item counts once.</summary>
    public class TourArticleLoadInfo
    {
        public Dictionary<string, ArticleItemLoadInfo> ArticleLoadInfoList { get; } = new Dictionary<string, ArticleItemLoadInfo>();

        public void Add(ArticleItemLoadInfo info) => ArticleLoadInfoList[info.ArtikelItemID] = info;
    }
}
