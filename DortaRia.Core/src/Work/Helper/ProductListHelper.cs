using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.Work.Helper
{
    public static class ProductListHelper
    {
        /// <summary>
        /// Puts each empty container (deposit) line right after the full product it belongs to
        /// (EmptyProductId) and links it as the product's EmptyProduct. Empty lines whose full
        /// product is not in the list, or that several products claim, keep their place.
        /// </summary>
        public static void GroupFullAndEmptyProductsIfPossible<T>(List<T> products) where T : IProductWithEmptyInformation
        {
            if (products == null || products.Count < 2)
                return;

            var empties = products.Where(p => p.IsEmptyProduct).ToList();
            var claimedBy = products.Where(p => !p.IsEmptyProduct && p.EmptyProductId != 0)
                .GroupBy(p => p.EmptyProductId)
                .ToDictionary(g => g.Key, g => g.ToList());

            var result = new List<T>(products.Count);
            var placed = new HashSet<object>(ReferenceEqualityComparer.Instance);
            foreach (var product in products)
            {
                if (placed.Contains(product))
                    continue;
                if (product.IsEmptyProduct && claimedBy.TryGetValue(product.ProductId, out var owners) && owners.Count == 1)
                    continue; // placed after its full product
                result.Add(product);
                placed.Add(product);
                if (product.IsEmptyProduct || product.EmptyProductId == 0)
                    continue;
                if (!claimedBy.TryGetValue(product.EmptyProductId, out var claimants) || claimants.Count != 1)
                    continue;
                var empty = empties.FirstOrDefault(e => e.ProductId == product.EmptyProductId && !placed.Contains(e));
                if (empty == null)
                    continue;
                product.EmptyProduct = empty;
                result.Add(empty);
                placed.Add(empty);
            }
            // Empty lines whose full product comes later than the list allowed stay in the list.
            foreach (var product in products.Where(p => !placed.Contains(p)))
                result.Add(product);

            products.Clear();
            products.AddRange(result);
        }
    }
}
