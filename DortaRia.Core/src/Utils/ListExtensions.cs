/*
 * Extension helpers for finding the index of the first matching list element and for a LINQ left
 * outer join.
 */
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Core.Utils
{
    public static class ListExtensions
    {
        public static int FirstIndexOf<T>(this IList<T> collection, System.Func<T, bool> condition)
        {
            for (var i = 0; i < collection.Count; i++)
            {
                if (condition(collection[i]))
                    return i;
            }
            // Returned when no element matches, including for an empty list.
            return -1;
        }

        /// <summary>
        /// Each outer element yields one result per matching inner element. An outer element with
        /// no match yields one result with default(TInner); for example, outer [1,2] and inner
        /// [1,1] give (1,1), (1,1) and (2,default).
        /// </summary>
        public static IEnumerable<TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, IEnumerable<TInner> inner,
            System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector,
            System.Func<TOuter, TInner, TResult> resultSelector)
        {
            return outer
                .GroupJoin(inner, outerKeySelector, innerKeySelector, (a, b) => new { a, b })
                .SelectMany(x => x.b.DefaultIfEmpty(), (x, b) => resultSelector(x.a, b));
        }
    }
}
