using DortaRia.Core.DispoInfo;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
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
            Navi.NavigateToAddress(customer.Name1, customer.LandID, null, customer.Ort, customer.Plz, customer.Adr);
        }
    }
}
