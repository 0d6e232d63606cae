/*
 * Holds the number, name, address, coordinates and barcode of one load location, with no behaviour
 * beyond showing number and first name as its text.
 */
namespace DortaRia.Core.Work
{
    /// <summary>A load location (depot, tLoadlocation row).</summary>
    public class LoadLocation
    {
        public int ID { get; set; }
        public int FirmenID { get; set; }
        public string Nr { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Adr { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        /// <summary>
        /// Coordinates are decimal rather than double, so stored values are kept without binary
        /// rounding.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public string Barcode { get; set; }

        public override string ToString() => $"{Nr} {Name1}";
    }
}
