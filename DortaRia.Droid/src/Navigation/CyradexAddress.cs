using System.Linq;

namespace DortaRia.Core.External.NavigationSystem.Cyradex
{
    /// <summary>
    /// Address text handed to the navigation app's address search.
    /// </summary>
    public static class CyradexAddress
    {
        /// <summary>
        /// "street, post code, country", leaving out empty parts.
        /// </summary>
        public static string FormatForNavigation(string countryCode, string postCode, string street)
        {
            return string.Join(", ", new[] { street, postCode, countryCode }
                .Where(part => !string.IsNullOrWhiteSpace(part))
                .Select(part => part.Trim()));
        }
    }
}
