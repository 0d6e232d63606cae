/*
 * Copies values that arrive by column index onto Product properties. ProductLoading's indexer
 * casts the index to TONr and forwards it to ProductColumns.Set, which converts and stores the
 * value for each known column.
 */
using System;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>Takes a sale or loading line (a row in TONr column order) into a product, column by column.</summary>
    internal static class ProductColumns
    {
        public static void Set(Product product, TONr column, object value)
        {
            // Null and DBNull cells leave the property untouched. Columns without a case are
            // ignored.
            if (value == null || value == DBNull.Value)
                return;
            switch (column)
            {
                // Numeric columns go through Convert, which accepts any numeric cell type. Text
                // and flag columns are cast directly and throw if the cell holds another type.
                case TONr.Eintrag: product.SalePos = Convert.ToInt32(value); break;
                case TONr.ArtID: product.ProductId = Convert.ToInt32(value); break;
                case TONr.ArtNr: product.ProductNumber = (string)value; break;
                case TONr.Bez: product.Name = (string)value; break;
                case TONr.Menge:
                    // Any non-null amount marks the product as sold, even an amount of 0.
                    product.SoldAmount = Convert.ToDouble(value);
                    product.Sold = true;
                    break;
                case TONr.Preis: product.PricePerUnitExcl = Convert.ToDouble(value); break;
                case TONr.MwSt: product.TaxFromOrder = Convert.ToDecimal(value); break;
                case TONr.Text: product.Text = (string)value; break;
                case TONr.IsText: product.IsTextProduct = (bool)value; break;
                case TONr.TankNr: product.TankNumber = Convert.ToInt32(value); break;
                case TONr.BestellID: product.OrderOrLoadingId = Convert.ToInt32(value); break;
                case TONr.BestellEintrag: product.Pos = Convert.ToInt32(value); break;
                case TONr.CustomerContractID: product.CustomerContractID = Convert.ToInt32(value); break;
            }
        }
    }

    public partial class ProductLoading
    {
        /// <summary>Takes a line of a loading, column by column (TONr).</summary>
        public override object this[int columnIndex]
        {
            // The index is read as a TONr value, so incoming rows must use TONr numbering.
            set => ProductColumns.Set(this, (TONr)columnIndex, value);
        }
    }
}
