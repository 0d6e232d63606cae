/*
 * Tour summary contract listing visible positions, with cancel and a command that receives the
 * clicked position.
 */
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface ITourSummaryViewModel : IViewModel, IPlayButtonLayout
    {
        ObservableCollection<TourPosition> VisibleTourPositions { get; }
        void Cancel();

        IMvxCommand<TourPosition> TourPositionClickCommand { get; }
    }
}
