/*
 * A stop location given by coordinates, by address or by both, with an optional region, label and
 * place name.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkLocation
    {
        public AlkCoords Coords { get; set; }

        public AlkAddress Address { get; set; }

        public int? Region { get; set; }

        public string Label { get; set; }

        public string PlaceName { get; set; }
    }
}
