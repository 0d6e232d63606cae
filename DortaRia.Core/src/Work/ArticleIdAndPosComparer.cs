/*
 * Treats two articles as equal when they share an ID and a GetPos position. GetPos is BeladePos
 * while loading, BestellEintrag otherwise, and null without TourInfo.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Core.Work
{
    [Serializable]
    public class ArticleIdAndPosComparer : IEqualityComparer<Article>
    {
        public bool Equals(Article x, Article y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            if (x.GetType() != y.GetType()) return false;
            return x.ID == y.ID && x.GetPos() == y.GetPos();
        }

        public int GetHashCode(Article obj)
        {
            // A null position hashes to 0, which matches Equals, where two null positions compare
            // equal.
            return obj.ID * 397 ^ (obj.GetPos().GetHashCode());
        }
    }
}
