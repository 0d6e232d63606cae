using Newtonsoft.Json;
using DortaRia.Common.IxvaVan.SpeedCheck;

namespace DortaRia.Common.IxvaVan.Models
{
    /// <summary>
    /// Member names are lower case to match their serialized string form.
    /// </summary>
    public enum VehicleType
    {
        truck,
        car,
        // Leaves the choice of vehicle to the service.
        Default
    }
}
