/*
 * Tank detail contract for one tour position, with cancel, complete and address navigation.
 */
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface ITankDetailViewModel : IViewModel, IPlayButtonLayout
    {
        TourPosition TourPosition { get; }

        void Cancel();
        void Complete();

		IMvxCommand NavigateToAddressCommand { get; }


    }
}
