/*
 * Truck configuration: the Units choice, dimensions and weight as strings, the axle count and the
 * LCV flag.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkTruckCfg
    {
        public Units? Units { get; set; }

        public string Height { get; set; }

        public string Length { get; set; }

        public string Width { get; set; }

        public string Weight { get; set; }

        public int? Axles { get; set; }

        public bool? LCV { get; set; }
    }
}
