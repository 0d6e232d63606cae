/*
 * Adds first-column and last-column text to a selectable item for display in multi-column lists.
 */
namespace DortaRia.Core.ViewContracts.Data
{
    public class MultiColumnSelectableItem<T>: SelectableItem<T>, IMultiColumnSelectableItem
    {
        private string _firstColumnText;
        private string _lastColumnText;

        public string FirstColumnText
        {
            get { return _firstColumnText; }
            set { _firstColumnText = value; OnPropertyChanged(nameof(FirstColumnText)); }
        }

        public string LastColumnText
        {
            get { return _lastColumnText; }
            set { _lastColumnText = value; OnPropertyChanged(nameof(LastColumnText)); }
        }

        public MultiColumnSelectableItem(string firstColumn, string lastColumn)
        {
            // The fields are written directly, so no notification fires during construction; later
            // property sets always notify, even for equal values.
            _firstColumnText = firstColumn;
            _lastColumnText = lastColumn;
        }
    }
}
