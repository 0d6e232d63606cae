/*
 * Tour information contract: the tour, its visible positions, and a command that receives the
 * clicked position.
 */
using DortaRia.Core.ViewContracts.Data;
using System.Collections.ObjectModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface ITourInfoViewModel : IViewModel
    {
        Data.Tour Tour { get; }

        ObservableCollection<TourPosition> VisibleTourPositions { get; }

        IMvxCommand<TourPosition> TourPositionClickCommand { get; }
    }
}
