/*
 * Joins address parts into one comma-separated search string, skipping empty groups.
 */
namespace DortaRia.Common.IxvaVan.Extensions
{
    public static class GeoExtensions
    {
        /// <summary>
        /// Example: ("Main St 1", "12345", "Town", "DE") gives "Main St 1,12345 Town,DE"; with only
        /// city "Town" it gives " Town".
        /// </summary>
        public static string GenerateSearchString(string street, string zip, string city, string country)
        {
            var search = street;

            if (!string.IsNullOrWhiteSpace(zip) || !string.IsNullOrWhiteSpace(city))
            {
                if (!string.IsNullOrWhiteSpace(search))
                    search += ",";
                search += zip + " " + city;
            }

            if (!string.IsNullOrWhiteSpace(country))
            {
                if (!string.IsNullOrWhiteSpace(search))
                    search += ",";
                search += country;
            }

            return search;
        }
    }
}
