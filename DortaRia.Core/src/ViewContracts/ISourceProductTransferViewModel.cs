using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts.Utils;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Screen for moving product out of a source register. It wraps
    /// IInventoryProductTransferViewModel and raises its own PropertyChanged.
    /// </summary>
    public interface ISourceProductTransferViewModel : IViewModel, IPlayButtonLayout, IChildViewModel, INotifyPropertyChanged
    {
        void Complete();
        void Cancel();
        /// <summary>
        /// Call this after a change in the child transfer model, so the view checks the play button
        /// state again.
        /// </summary>
        void RaisePropertyChangedOfPlayButtonEnabled();
        IRegisterUI RegisterUi { get; }
        /// <summary>The register is sending its data; changes come with the register UI's.</summary>
        bool IsReceivingData { get; }
        IInventoryProductTransferViewModel ProductTransferVM { get; }
    }
}
