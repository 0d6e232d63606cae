/*
 * Child view model for the destination side of a product transfer, with complete and cancel calls
 * and a hook to refresh the enabled state of the play button.
 */
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface IDestinationProductTransferViewModel : IViewModel, IPlayButtonLayout, IChildViewModel
    {
        void Complete();

        void Cancel();

        void RaisePropertyChangedOfPlayButtonEnabled();
    }
}
