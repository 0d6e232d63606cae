/*
 * Small helpers around customer contracts for product orders. They check whether an order carries
 * contracts, format a price label and compute overage. They also load contracts into a new order
 * and read or set contract quantities through CustomerContractDB.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using System.Data;

namespace DortaRia.Core.CustomerContracts
{
    public static class CustomerContractSelectionHelper
    {
        public static bool IsCustomerContractSelectionRequired(ProductOrder productOrder)
        {
            List<CustomerContract>? customerContracts = productOrder.CustomerContracts;
            // True only for a non-null, non-empty list, which covers the null stored when no
            // contract matched.
            return customerContracts != null && customerContracts.Any() ;
        }

        public static string GetUnitPriceWithCurrency(decimal unitPrice, string currency,string unit, double amountFactor)
        {
            // Currency 'EUR', price 2.50, factor 100 and unit 'kg' give 'EUR 2.50/100 kg'; number
            // formatting follows the current culture.
            return $"{currency} {unitPrice}/{amountFactor} {unit}";
        }

        /// <summary>
        /// Never negative: planned 12 against contract 10 gives 2, and planned 8 gives 0.
        /// </summary>
        public static decimal CalculateOverage(decimal plannedAmount, decimal contractQuantity)
        {
            if (plannedAmount > contractQuantity)
            {
                return plannedAmount - contractQuantity;
            }
            return 0;
        }

        public static ProductOrder GetProductOrderWithCustomerContracts(Article article, int dataId,int dataPos)
        {
            var productOrder = new ProductOrder(article);
            // dataId and dataPos are passed as customer id and customer position.
            CustomerContractDB.LoadCustomerContractsForProduct(dataId, dataPos, productOrder, productOrder.Unit);
            return productOrder;

        }

        public static void UpdateContractQuantity(int kundenId, int contractId, decimal quantity, IDbTransaction? sqlTrans = null)
        {
            CustomerContractDB.UpdateCustomerContractQuantity(kundenId, contractId, quantity, sqlTrans);
        }

        public static decimal GetRemainingContractQuantity(Product? product , int kundenId, int? contractId)
        {
            if (product == null) return 0;

            // Once sold, the sold amount counts instead of the planned amount.
            var plannedQuantity = product.Sold ? (decimal)product.SoldAmount : product.PlannedAmount;

            var customerContract = CustomerContractDB.GetCustomerContractDetails(kundenId, contractId);
            if (customerContract == null)
                return 0;
            // Can be negative: contract 10 and planned 12 give -2. A missing product or contract
            // returns 0, the same as an exactly used-up contract.
            return customerContract.Quantity - plannedQuantity;
        }
    }
}
