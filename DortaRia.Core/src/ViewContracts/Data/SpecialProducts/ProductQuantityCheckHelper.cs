using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.ViewContracts.Data.SpecialProducts
{
    /// <summary>
    /// The limits a customer's product options set on the quantity typed for an order line: no
    /// returns, no more than planned.
    /// </summary>
    public class ProductQuantityCheckHelper
    {
        private readonly IWorkContext _workContext;
        private readonly CustomerProductOptions _options;

        public ProductQuantityCheckHelper(IWorkContext workContext, CustomerProductOptions options)
        {
            _workContext = workContext;
            _options = options;
        }

        /// <summary>False, with the reason, when the quantity breaks one of the customer's product options.</summary>
        public bool CheckCustomerProductRestrictions(decimal quantity, decimal plannedQuantity, bool isNewProduct, out string message)
        {
            message = null;
            if (quantity < 0 && _options.HasFlag(CustomerProductOptions.DoNotAllowReturns))
                message = TextMsgNg.DeliveryQuantity_DoNotAllowReturns;
            else if (!isNewProduct && quantity > plannedQuantity && _options.HasFlag(CustomerProductOptions.DoNotAllowIncreaseOfPlannedQuantity))
                message = TextMsgNg.DeliveryQuantity_IncreaseOfPlannedQuantityNotAllowed;
            return message == null;
        }
    }
}
