/*
 * Shared line splitting and number culture for the readers. Both GetData overloads return null for
 * a null or empty line, or for one lacking the prefix. The first splits on commas and enforces a
 * field count; the second splits on '=' and leaves counting to callers.
 */
using System.Globalization;

namespace DortaRia.Common.Squarell
{
    internal static class SquarellHelper
    {
        public static string[] GetData(string line, string startLineWith, int minValueCount)
        {
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }

            if (!line.StartsWith(startLineWith))
            {
                return null;
            }

            var splitByComma = line.Split(new[] { ',' });
            // The +1 accounts for element 0, the prefix field.
            if (splitByComma.Length < minValueCount+1)
            {
                return null;
            }

            return splitByComma;
        }

        public static string[] GetData(string line, string startLineWith)
        {
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }

            if (!line.StartsWith(startLineWith))
            {
                return null;
            }

            return line.Split(new[] { '=' });
        }

        public static CultureInfo SquarellCi = CultureInfo.GetCultureInfo("en-US");
    }
}
