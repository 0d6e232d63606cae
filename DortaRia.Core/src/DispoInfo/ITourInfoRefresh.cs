/*
 * Holds a settable list of tours and closes one tour by its id.
 */
using System.Collections.Generic;

namespace DortaRia.Core.DispoInfo
{
    public interface ITourInfoRefresh
    {
        List<ViewContracts.Data.Tour> TourList { get; set; }
        void TourClose(int tourID);
    }
}
