using System.Collections.ObjectModel;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// The positions of a tour as the tour screens show them. The last positions loaded are kept
    /// in the work context (LastLoadedTourPositions) until a change of the tour clears them.
    /// </summary>
    public static class TourPositionsLoader
    {
        private sealed class LoadedTourPositions
        {
            public int TourId;
            public List<TourPosition> Positions;
            /// <summary>The open OSR site of another tour loaded before, kept until that tour is loaded again.</summary>
            public TourPosition OsrSite;
        }

        /// <summary>
        /// The tour's positions, from the kept ones unless reloading is asked or another tour was
        /// loaded last: loadings only when asked, OSR child orders only when asked (they always
        /// hang under their parent).
        /// </summary>
        public static UiSafeObservableCollection<TourPosition> LoadTourPositions(IWorkContext context, int tourId, bool reload,
            bool withLoadings, bool withOsrChildren)
        {
            LoadedTourPositions loaded = null;
            if (!reload && context.ViewParametersNotSerialized.TryGetValue(ViewParameterNotSerialized.LastLoadedTourPositions, out var kept))
                loaded = kept as LoadedTourPositions;
            if (loaded == null || loaded.TourId != tourId)
            {
                var site = loaded == null ? null : KeptOsrSite(context);
                if (site?.TourId == tourId)
                    KeepOsrSite(context, site);
                else
                    context.ViewParametersNotSerialized[ViewParameterNotSerialized.LastLoadedTourPositions] =
                        new LoadedTourPositions { TourId = tourId, Positions = DBLoader.LoadTourPositions(tourId), OsrSite = site };
                loaded = (LoadedTourPositions)context.ViewParametersNotSerialized[ViewParameterNotSerialized.LastLoadedTourPositions];
            }

            var ids = new HashSet<int>(loaded.Positions.Where(p => !p.IsLoading).Select(p => p.Id));
            return new UiSafeObservableCollection<TourPosition>(loaded.Positions.Where(p =>
                (withLoadings || !p.IsLoading) && (withOsrChildren || p.IsLoading || p.ParentId == 0 || !ids.Contains(p.ParentId))));
        }

        /// <summary>
        /// After a restart or a clear the stops load the kept OSR site and its child orders in place of those read from the
        /// database, so their refuelled lines stay with them, as the running app's kept positions keep them.
        /// </summary>
        public static void KeepOsrSite(IWorkContext context, TourPosition site)
        {
            var children = site.ChildTourPositions.ToDictionary(c => c.Id);
            context.ViewParametersNotSerialized[ViewParameterNotSerialized.LastLoadedTourPositions] = new LoadedTourPositions
            {
                TourId = site.TourId,
                Positions = DBLoader.LoadTourPositions(site.TourId)
                    .Select(p => p.IsLoading ? p : p.Id == site.Id ? site : children.GetValueOrDefault(p.Id, p)).ToList()
            };
        }

        /// <summary>The open OSR site of the kept positions: its refuelled lines live only there until its sale or close.</summary>
        public static TourPosition KeptOsrSite(IWorkContext context) =>
            context?.ViewParametersNotSerialized.GetValueOrDefault(ViewParameterNotSerialized.LastLoadedTourPositions) is LoadedTourPositions loaded
                ? loaded.Positions.FirstOrDefault(p => p.IsOsr && p.ParentId == 0 && !p.Closed) ?? loaded.OsrSite : null;

        /// <summary>The next load reads the positions from the database again, but for the kept open OSR site.</summary>
        public static void ClearLastLoadedTourPositions(IWorkContext context)
        {
            if (KeptOsrSite(context) is { } site)
                KeepOsrSite(context, site);
            else
                context?.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.LastLoadedTourPositions);
        }

        /// <summary>
        /// The positions to list, closed ones only when they are to be visible; positions of the
        /// same location get the same colour, closed ones the closed colour.
        /// </summary>
        public static ObservableCollection<TourPosition> GetVisibleTourPositions(IWorkContext context, IEnumerable<TourPosition> tourPositions,
            bool closedPositionsVisible = true)
        {
            var visible = tourPositions.Where(tp => closedPositionsVisible || !tp.Closed).ToList();
            CustomerColors.AssignColors(visible.Where(tp => !tp.Closed && !string.IsNullOrEmpty(tp.LocationNumber)));
            foreach (var closed in visible.Where(tp => tp.Closed))
                closed.Color = CustomerColors.ClosedColor;
            if (context?.DB?.svz?.ShowOrderNrAtTrip == true)
                visible.ForEach(tp => tp.ShowOrderNrAtTripSvz = true);
            return new UiSafeObservableCollection<TourPosition>(visible);
        }
    }
}
