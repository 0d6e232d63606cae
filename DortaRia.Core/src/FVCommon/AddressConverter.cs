/*
 * Formats the postal-code and city line of an address. The caller chooses the field order through
 * the static AddressFormatCultureInfo string. GetZip decides which zip text to use, and
 * GetCityAddressLine joins the parts. Blank parts are dropped together with their separators.
 */
using System;

namespace DortaRia.Core.FVCommon
{
   public class AddressConverter
   {
      public static string AddressFormatCultureInfo { get; set; }

      /// <summary>
      /// A non-empty zipStr always wins over the numeric zip. A zero zip gives an empty string. For
      /// land ID 49 the number is padded to five digits, so zip 1067 gives "01067"; for any other
      /// land it stays "1067".
      /// </summary>
      public static string GetZip(int zip, string zipStr, int landID)
      {
         if (!string.IsNullOrEmpty(zipStr))
            return zipStr;
         if (zip == 0)
            return "";
         return landID == 49 ? zip.ToString("00000") : zip.ToString();
      }


      public static string GetCityAddressLine(string zipStr, string city, int countryId = 0, string state = null, int zip = 0)
      {
         zipStr = GetZip(zip, zipStr, countryId);

         // Only a culture name that starts with "en", in any letter case, uses the "City, State
         // Zip" order; a null setting falls through to the other order. For example,
         // "Springfield", "IL" and "62701" give "Springfield, IL 62701" here, and "62701
         // Springfield, IL" otherwise.
         if(AddressFormatCultureInfo?.StartsWith("en", StringComparison.OrdinalIgnoreCase) ?? false)
         {
            return city + GetStringWithPrefixOrEmptyString(state, ", ") + GetStringWithPrefixOrEmptyString(zipStr, " ");
         }

         // Trim removes the space left over when the zip is empty, so an empty zip with city
         // "Springfield" gives "Springfield" rather than " Springfield".
         return (zipStr + GetStringWithPrefixOrEmptyString(city, " ") + GetStringWithPrefixOrEmptyString(state, ", ")).Trim();
      }

      private static string GetStringWithPrefixOrEmptyString(string s, string prefix = " ")
      {
         // A null, empty or whitespace-only value yields an empty string, which also removes its
         // prefix, so no stray ", " or " " appears in the joined line.
         return !string.IsNullOrWhiteSpace(s) ? prefix + s : string.Empty;
      }
   }
}
