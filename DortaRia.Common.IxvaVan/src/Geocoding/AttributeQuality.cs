/*
 * Carries optional numeric scores for city, postal code and house number, plus an array of scores
 * for the street.
 */
namespace DortaRia.Common.IxvaVan.Geocoding
{
    internal class AttributeQuality
    {
        public double? City { get; set; }
        public double? PostalCode { get; set; }
        public double? HouseNumber { get; set; }
        public double[] Street { get; set; }
    }
}
