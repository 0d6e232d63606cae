using DortaRia.Core.DispoInfo;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.Utils
{
    /// <summary>Hands a stop or an address to the navigation app (Navi).</summary>
    public static class NavigationHelper
    {
        /// <summary>Navigates to the coordinates of the stop; false when it has none.</summary>
        public static bool NavigateRoute(TourPosition tourPosition)
        {
            if (tourPosition == null || (tourPosition.Latitude == 0 && tourPosition.Longitude == 0))
                return false;
            Navi.NavigateToPoint(tourPosition.Name, tourPosition.Latitude, tourPosition.Longitude);
            return true;
        }

        /// <summary>
        /// Navigates to the address of the customer (or of the load location of the order screen
        /// for a loading).
        /// </summary>
        public static void NavigateToAddress(OrderActionTyp type, Customer customer)
        {
            if (type == OrderActionTyp.loadloc || customer == null)
            {
                if (UI.TryResolve(out IWorkContext context)
                    && context.GetViewParameterOrDefault<LoadLocation?>(ViewContracts.ViewParameter.LoadLocation) is LoadLocation loadLocation)
                {
                    if (loadLocation.Latitude != 0 || loadLocation.Longitude != 0)
                        Navi.NavigateToPoint(loadLocation.Name1, (double)loadLocation.Latitude, (double)loadLocation.Longitude);
                    else
                        Navi.NavigateToAddress(loadLocation.Name1, 0, null, loadLocation.Ort, loadLocation.Plz, loadLocation.Adr);
                }
                return;
            }
            if (Navi.SupportsAddressSearch)
            {
                Task.Run(() => NavigateToNaviPoint(customer));
                return;
            }
            Navi.NavigateToAddress(customer.Name1, customer.LandID, null, customer.Ort, customer.Plz, customer.Adr);
        }

        /// <summary>
        /// Navigates to the point the navigation app finds for the customer's address; where it
        /// finds several, the driver picks one (none: no navigation). With no point found the
        /// address itself is handed on.
        /// </summary>
        private static void NavigateToNaviPoint(Customer customer)
        {
            var points = Navi.GetNaviPositionsFromAddress(null, customer.Plz, customer.Adr, true, false);
            if (points == null || points.Count == 0)
            {
                Navi.NavigateToAddress(customer.Name1, customer.LandID, null, customer.Ort, customer.Plz, customer.Adr);
                return;
            }

            var point = points[0];
            if (points.Count > 1)
            {
                using (var dialog = UI.Resolve<IListSelectionDialog<GenericNaviPoint>>())
                {
                    dialog.InitDialog(points, 0);
                    point = dialog.ShowDialog();
                }
            }
            if (point != null)
                Navi.NavigateToPoint(point.Name ?? customer.Name1, point.Latitude, point.Longitude);
        }
    }
}
