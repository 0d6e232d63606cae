/*
 * Nested internal types for reading a reverse-geocoding reply: Response holds a list of View, each
 * View holds a list of Result, and each Result holds a distance and a Location that wraps an
 * Address.
 */
using System.Collections.Generic;

namespace DortaRia.Common.IxvaVan.Models
{
    internal class ReverseGeocodingResponse
    {
        public Response Response { get; set; }
    }

    internal class Response
    {
        public List<View> View { get; set; }
    }

    internal class View
    {
        public List<Result> Result { get; set; }
    }

    internal class Result
    {
        public double Distance { get; set; }
        public Location Location { get; set; }
    }

    internal class Location
    {
        public Address Address { get; set; }
    }
}
