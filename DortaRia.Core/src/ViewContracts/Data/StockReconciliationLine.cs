/*
 * Holds the state of one product on a stock reconciliation screen and raises change notifications
 * so bindings follow. The count starts equal to the on-board stock. Once the count differs, an
 * explanation line shows, and the line is then valid only with non-blank explanation text, if the
 * view model uses explanations. Picking a preset explanation copies its text into the free-text
 * field. QuickEditProductProperties only tracks whether a product row is opened up.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// A product of the stock reconciliation: the quantity on board and the quantity counted.
    /// A line whose count differs from the stock on board is booked, and needs an explanation
    /// when explanations are used.
    /// </summary>
    public class StockReconciliationLine : INotifyPropertyChanged
    {
        /// <summary>
        /// The view model is consulted only for ExplanationIsUsed, at the moment validity is asked.
        /// </summary>
        private readonly IStockReconciliationViewModel _viewModel;
        private double _adjustment;
        private double _allocatedStock;
        private string _explanationFieldText = "";
        private SafetyCheckValue _selectedExplanation;

        public StockReconciliationLine(IStockReconciliationViewModel viewModel, Product product)
        {
            _viewModel = viewModel;
            Product = product;
            // The line starts with no difference, so a new line is valid and hides the
            // explanation.
            _adjustment = OnBoard;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Product Product { get; }

        /// <summary>
        /// This is read live from the product, so a change there shifts ShowExplanationLine without
        /// any notification from this line.
        /// </summary>
        public double OnBoard => Product.StockAmount;

        /// <summary>The counted quantity.</summary>
        public double Adjustment
        {
            get => _adjustment;
            set
            {
                _adjustment = value;
                OnPropertyChanged();
                // These properties are computed from the count, so they are announced here for
                // bindings to re-read them.
                OnPropertyChanged(nameof(ShowExplanationLine));
                OnPropertyChanged(nameof(IsDataValid));
            }
        }

        public double AllocatedStock
        {
            get => _allocatedStock;
            set
            {
                _allocatedStock = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is an exact double comparison: 10 against 10.0000001 counts as a difference.
        /// </summary>
        public bool ShowExplanationLine => Adjustment != OnBoard;

        public string ExplanationFieldText
        {
            get => _explanationFieldText;
            set
            {
                // Null is stored as an empty string, so the validity check and bindings always get
                // a string.
                _explanationFieldText = value ?? "";
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsDataValid));
            }
        }

        public SafetyCheckValue SelectedExplanation
        {
            get => _selectedExplanation;
            set
            {
                _selectedExplanation = value;
                OnPropertyChanged();
                // Clearing the selection keeps the text that was typed or copied before.
                if (value != null)
                    ExplanationFieldText = value.Text;
            }
        }

        /// <summary>
        /// Example: 50 on board, 48 counted, explanations used and text blank gives invalid. A
        /// count of 50 is valid whatever the text says.
        /// </summary>
        public bool IsDataValid => !ShowExplanationLine || !_viewModel.ExplanationIsUsed || !string.IsNullOrWhiteSpace(ExplanationFieldText);

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>The quick edit state of a product line (whether it is opened up).</summary>
    public class QuickEditProductProperties : INotifyPropertyChanged
    {
        private bool _expanded;

        public QuickEditProductProperties(Product product)
        {
            Product = product;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Product Product { get; }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Expanded)));
            }
        }
    }
}
