/*
 * Captures, from the work context's temporary sale, each article's load-info list under a key of
 * article ID and running position. Later, it writes the entries for one key as LadungItem rows
 * inside a transaction the caller supplies. Create builds this snapshot and must run first.
 * SaveLadungItems must be given the same article ID and position that Create assigned, or nothing
 * is written. The device and session IDs are fixed at creation and stamped on every row.
 */
using System.Data;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Articles;
using DortaRia.Core.Work.Helper;

namespace DortaRia.Core.FVDB.LagerLadung;

public class LadungItemSaver
{
    Dictionary<string, List<ArticleItemLoadInfo>> _articleItemLoadInfos;

    int _deviceId;
    int _sessId;

    LadungItemSaver(int deviceId, int sessId)
    {
        _deviceId = deviceId;
        _sessId = sessId;
    }

    public static LadungItemSaver Create(IWorkContext workContext, int deviceId)
    {
        // Returns null when there is no sale info, so callers must check before saving.
        if (workContext.TempVerkauf.ArtVerkInfo == null)
        {
            return null;
        }

        LadungItemSaver manager = new LadungItemSaver(deviceId, workContext.DB.GetSessID());

        Dictionary<string, List<ArticleItemLoadInfo>> articleItemLoadInfos = [];
        int bPos = 0;

        foreach (KeyValuePair<int, ArticleVerkaufInfo> pair in workContext.TempVerkauf.ArtVerkInfo)
        {
            if (pair.Value.Art == null)
            {
                continue;
            }

            // Positions start at 1 and advance only for entries with an article, in the
            // dictionary's enumeration order; for example, article 17 as the second such entry
            // gets key "17,2".
            string key = GenerateKey(pair.Value.Art.ID, ++bPos);
            articleItemLoadInfos.Add(key, pair.Value.TourArticleLoadInfo.ArticleLoadInfoList.Values.ToList());
        }

        manager._articleItemLoadInfos = articleItemLoadInfos;

        return manager;
    }

    /// <summary>
    /// Saves the ladungs items for the specified ladung in the database.
    /// </summary>
    public void SaveLadungItems(int ladungId, int articleId, int beladePos, IDbTransaction transaction)
    {
        string key = GenerateKey(articleId, beladePos);

        SaveFromArticleItemLoadInfos(ladungId, key, transaction);
    }

    void SaveFromArticleItemLoadInfos(int ladungId, string key, IDbTransaction transaction)
    {
        if (_articleItemLoadInfos.Count == 0)
        {
            return;
        }

        // An unknown key, like an empty snapshot, silently writes nothing.
        if (!_articleItemLoadInfos.TryGetValue(key, out List<ArticleItemLoadInfo> infos))
        {
            return;
        }

        List<LadungItem> ladungItems = new List<LadungItem>();
        foreach (ArticleItemLoadInfo info in infos)
        {
            ladungItems.Add(new LadungItem
            {
                ArtikelItemID = info.ArtikelItemID,
                DeviceID = _deviceId,
                SessID = _sessId,
                LadungID = ladungId
            });
        }

        LadungItemDB.Insert(ladungItems, transaction);
    }

    static string GenerateKey(int articleId, int beladePos)
    {
        return $"{articleId},{beladePos}";
    }
}
