/*
 * Treats two articles as equal when ID, tank number, contract ID and unloadpoint customer position
 * all match. A missing contract ID counts as 0, so null and 0 are the same key.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Core.Work
{
    [Serializable]
    public class ArticleIdTanknrContractIdAndUnloadPointCustomerPosComparer : IEqualityComparer<Article>
    {
        public bool Equals(Article x, Article y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            if (x.GetType() != y.GetType()) return false;
            return x.ID == y.ID && x.TankNr == y.TankNr && x.CustomerContractID.GetValueOrDefault() == y.CustomerContractID.GetValueOrDefault() && x.UnloadPointCustomerPos == y.UnloadPointCustomerPos;
        }

        public int GetHashCode(Article obj)
        {
            // Mixes the same four keys used in Equals, multiplying by 397 between each XOR.
            // Overflow wraps in the default unchecked context.
            return (((obj.ID * 397) 
                ^ (obj.TankNr)) * 397 
                ^ (obj.CustomerContractID.GetValueOrDefault())) * 397 
                ^ (obj.UnloadPointCustomerPos);
        }
    }
}
