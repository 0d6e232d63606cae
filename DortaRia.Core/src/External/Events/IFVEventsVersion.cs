/*
 * Callback for an installed version, carrying the GPS info id, data type, version info and the
 * calculated km.
 */
using DortaRia.Core.DB.Update;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.External.Events
{
    interface IFVEventsVersion
    {
        void VersionInstalled(int gpsInfoID, DataTyp dataTyp, VersionsInfo versionInfo, decimal calcKmStand);
    }
}
