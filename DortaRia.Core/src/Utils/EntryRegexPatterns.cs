/*
 * Builds anchored regular expression patterns for validating entry text. Every group is optional,
 * so an empty string, and a lone "-" where negatives are allowed, also match.
 */
namespace DortaRia.Core.Utils
{
    public static class EntryRegexPatterns
    {
        private static string GetNegativePattern(bool allowNegative)
        {
            return allowNegative ? "-?" : "";
        }

        public static string GetAnyCharacterPattern()
        {
            return ".*?";
        }

        public static string GetDigitsPattern(bool allowNegative)
        {
            return @"^" + GetNegativePattern(allowNegative) + @"(\d+)?$";
        }

        public static string GetDecimalPattern(bool allowNegative, int maxDecPlaces)
        {
            // The doubled braces produce a literal quantifier: with 2 places the group is \d{0,2},
            // so "12,5", "-.25" and "3." match, and either a dot or a comma is accepted as the
            // separator.
            return $@"^{GetNegativePattern(allowNegative)}(\d+)?(\.|,)?(\d{{0,{maxDecPlaces}}})?$";
        }
    }
}
