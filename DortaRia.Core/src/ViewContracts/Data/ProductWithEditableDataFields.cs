using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// A product line with the data fields to fill in for it, one page of the products-with-fields
    /// dialog.
    /// </summary>
    public class ProductWithEditableDataFields
    {
        public ProductWithEditableDataFields(Product product, EditableDataFieldList dataFields)
        {
            Product = product;
            DataFields = dataFields ?? new EditableDataFieldList();
        }

        public Product Product { get; }

        public string Name => Product?.Name;

        public decimal Quantity => Product == null ? 0 : Product.Sold ? (decimal)Product.SoldAmount : Product.PlannedAmount;

        public string Unit => Product?.Unit;

        public EditableDataFieldList DataFields { get; }
    }
}
