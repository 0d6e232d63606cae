/*
 * Holds one line of a receipt as shown in views: the product's identity, the price per PerQuantity
 * units, the quantity and unit, and flags for text lines and empties.
 */
using System;
using DortaRia.Core.MultiplatformClasses;

namespace DortaRia.Core.ViewContracts.Data
{
    public class ReceiptArticle : IProductWithEmptyInformation
    {
        private bool _showPrice = true;

        public int ProductId { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }

        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public string QuantityUnit { get; set; }
        public decimal PerQuantity { get; set; }
        public string CurrencySymbol { get; set; }

        public bool IsTextLine { get; set; }
        public bool IsEmptyProduct { get; set; }
        public int EmptyProductId { get; set; }

        public IProductWithEmptyInformation EmptyProduct { get; set; }

        public bool ShowPrice
        {
            // Text lines never show a price, whatever was set. Other lines show one unless
            // ShowPrice was set to false.
            get => !IsTextLine && _showPrice;
            set => _showPrice = value;
        }

        /// <summary>
        /// Price applies per PerQuantity units. For example, a price of 2.50 per 1 unit with
        /// quantity 3 gives 7.5, formatted with at most two decimals and no trailing zeros.
        /// </summary>
        public string TotalPriceOfArticle => String.Format("{0:0.##}", Price*Quantity/PerQuantity);
    }
}
