/*
 * Combo box entries whose ToString gives the shown text. The plain form shows "Title - Number", or
 * only Title when Number is null or empty. The generic form also carries an item, and the quantity
 * form shows "Number Unit - Title".
 */
namespace DortaRia.Core.Utils.pcControls
{
    public class ComboBoxItem
    {
        public string Title { get; set; }

        public string Number { get; set; }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Number))
                return Title + @" - " + Number;

            return Title;
        }
    }

    public class ComboBoxItem<T> : ComboBoxItem
    {
        public T Item { get; set; }
    }

    public class QuantityAdjustmentComboBoxItem : ComboBoxItem
    {
        public string Unit { get; set; }

        public override string ToString()
        {
            return $"{Number} {Unit} - {Title}";
        }
    }
}
