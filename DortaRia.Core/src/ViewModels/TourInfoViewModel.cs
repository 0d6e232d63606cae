/*
 * Shows one tour, passed in through the Tour view parameter, with its visible positions; clicking
 * a position toggles its expanded state, and Dispose removes the parameter again.
 */
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels;

using Tour = DortaRia.Core.ViewContracts.Data.Tour;

public class TourInfoViewModel : DortaRiaBaseViewModel, ITourInfoViewModel
{
   public Tour Tour { get; }
   public ObservableCollection<TourPosition> VisibleTourPositions { get; }

   public IMvxCommand<TourPosition> TourPositionClickCommand => new MvxCommand<TourPosition>(OnTourPositionClickCommand);

   public TourInfoViewModel()
   {
      var workContext = UI.Resolve<IWorkContext>();
      // The parameter must be present and hold a Tour, or the constructor throws.
      Tour = (Tour)workContext.ViewParameters[ViewParameter.Tour];

      var allTourPositions = TourPositionsLoader.LoadTourPositions(workContext, Tour.Id, false, true, false);
      VisibleTourPositions = TourPositionsLoader.GetVisibleTourPositions(workContext, allTourPositions, false);
      if (workContext.DB.svz.ShowOrderNrAtTrip)
      {
         // The order-number flag is set on all loaded positions after the visible ones are chosen.
         allTourPositions.ToList().ForEach(v => v.ShowOrderNrAtTripSvz = true);
      }
   }

   private void OnTourPositionClickCommand(TourPosition tourPosition)
   {
      tourPosition.Expanded = !tourPosition.Expanded;
   }

   public override void Dispose()
   {
      UI.Resolve<IWorkContext>().ViewParameters.Remove(ViewParameter.Tour);
      base.Dispose();
   }
}
