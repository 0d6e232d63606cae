namespace DortaRia.Common.IxvaVan.Models
{
    /// <summary>
    /// Address of a reverse geocoding match, as the geocoding service sends it.
    /// </summary>
    public class Address
    {
        public string Label { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string County { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
    }
}
