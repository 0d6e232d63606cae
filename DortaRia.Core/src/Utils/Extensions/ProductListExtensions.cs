using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.Utils.Extensions
{
    public static class ProductListExtensions
    {
        /// <summary>Numbers the products in list order, starting at 1.</summary>
        public static void SetSequenceNumbers<T>(this IList<T> products) where T : Product
        {
            if (products == null)
                return;
            for (var i = 0; i < products.Count; i++)
                products[i].SequenceNumber = i + 1;
        }
    }
}
