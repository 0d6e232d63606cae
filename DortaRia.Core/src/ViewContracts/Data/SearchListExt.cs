/*
 * Turns the key-value entries of a SearchProductFilter into conditions on a SearchList, with at
 * most one AddSearch call per entry.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Search;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts.Data
{
    static class SearchListExt
    {
        public static void AddSearch(this SearchList list, SearchProductFilter filter)
        {
            foreach (var searchKeyVal in filter.FilterKeyValue)
            {
                var key = searchKeyVal.Key;
                var (value, comp) = searchKeyVal.Value;
                // An entry with a comparison maps to a search operator. A comparison outside the
                // four mapped values gives null and adds nothing. In both cases, continue skips
                // the branch for entries without a comparison.
                if (comp.HasValue)
                {
                    var op =
                        comp switch
                        {
                            SearchProductFilter.Comparisons.GreaterThan => Op.Greater,
                            SearchProductFilter.Comparisons.LesserThan => Op.Smaller,
                            SearchProductFilter.Comparisons.GreaterOrEqualto => Op.GreaterOrEqual,
                            SearchProductFilter.Comparisons.LesserOrEqualto => Op.SmallerOrEqual,
                            _ => (Op?) null
                        };
                    if (op.HasValue)
                    {
                        list.AddSearch(key, value, true, op.Value);
                    }

                    continue;
                }
                // Entries without a comparison use the overload with two flags, and only string
                // values pass true as the last flag.
                if (value is string)
                {
                    list.AddSearch(key, value, true, true);
                }
                else
                {
                    list.AddSearch(key, value, true, false);
                }
            }
        }
    }
}
