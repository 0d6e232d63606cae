/*
 * Formats numbers, dates, times and tax rates for printing. Every method reads the shared,
 * assignable PrintCulture, so changing it changes the output of all of them.
 */
using System;
using System.Globalization;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.FVCommon.Print
{
   public class PrintCultureInfo
   {
      /// <summary>
      /// Captured once from CurrentCulture when the type is first used; later changes to the thread
      /// culture are not picked up unless this field is reassigned.
      /// </summary>
      public static CultureInfo PrintCulture = CultureInfo.CurrentCulture;

      public static string DecimalToString(decimal wert)
      {
         return wert.ToString(PrintCulture);
      }

      public static string GetDateWithTimeStr(DateTime date, string dateFormat, bool showTime)
      {
         if (showTime)
         {
            // The time is appended only when the hour or minute is non-zero. So 14:00 prints a
            // time, while 00:00, or 00:00 with only seconds set, prints the date alone.
            if (date.Hour > 0 || date.Minute > 0)
            {
               dateFormat += " " + "HH:mm";
            }
         }
         return date.ToString(dateFormat, PrintCulture);
      }


      public static string MengeToStr(decimal wert)
      {
         // "N" adds group separators and uses the culture's default number of decimal digits;
         // PriceToStr produces the same text.
         return wert.ToString("N", PrintCulture.NumberFormat);
      }

      public static string PriceToStr(decimal wert)
      {
         return wert.ToString("N", PrintCulture.NumberFormat);
      }

      public static string PriceFourToStr(decimal wert)
      {
         // Always four decimals and no group separators: 1234.5 becomes "1234.5000", using the
         // culture's decimal separator.
         return wert.ToString("#0.0000", PrintCulture.NumberFormat);
      }

      public static string TaxToStr(decimal value, string unit, string currency, TaxRateType taxType)
      {
         switch (taxType)
         {
            case TaxRateType.PROZENT:
               return value.ToString(PrintCulture.NumberFormat) + Dortaria.TextMessage.TextMsgNg.Default_Percent;
            case TaxRateType.EURO_KGL:
               // Example: value 0.25, currency "EUR" and unit "kg" give "0.25 EUR/kg", with the
               // culture's decimal separator.
               return value.ToString(PrintCulture.NumberFormat) + " " + currency + "/" + unit;
            default:
               // Any other rate type is logged and returns null, so callers must handle a null
               // result.
               Log.ErrorSwitchIncomplete(taxType, typeof(PrintCultureInfo), "TaxToStr");
               return null;
         }
      }

      public static string DateToShortStr(DateTime date)
      {
         return date.ToString("d", PrintCulture.DateTimeFormat);
      }

      public static string TimeToShortStr(DateTime date)
      {
         return date.ToString("t", PrintCulture.DateTimeFormat);
      }

      public static string DateToShortestStr(DateTime date)
      {
        // The dots are literal in this custom format, so the output is always day.month.year, such
        // as "05.03.24", whatever the culture. LongDateStr works the same way, except that its
        // day-name abbreviation and its ":" time separator come from the culture.
        return date.ToString("dd.MM.yy", PrintCulture.DateTimeFormat);
      }

      public static string LongDateStr(DateTime date)
      {
        return date.ToString("ddd. dd.MM.yy HH:mm", PrintCulture.DateTimeFormat);
      }
   }
}
