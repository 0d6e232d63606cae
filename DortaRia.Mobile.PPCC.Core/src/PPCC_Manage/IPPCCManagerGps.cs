using DortaRia.Common.Geo;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    /// <summary>
    /// GPS and mileage queries for the manager.
    /// </summary>
    public interface IPPCCManagerGps
    {
        /// <summary>
        /// Null when neither a fresh fix nor the last known position could be read.
        /// </summary>
        GPS GetNewGPS();
        /// <summary>
        /// Returns the current kilometre reading as a decimal.
        /// </summary>
        decimal GetKMStand();
    }
}
