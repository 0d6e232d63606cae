/*
 * Turns stored text into a PrintSelect value and answers flag questions about it. Parse accepts
 * decimal text or text with a 0x hex prefix, and it falls back to None on any failure.
 * KeinAusdruck tests for exactly None, while the other extension methods test whether all bits of
 * one member are set.
 */
using System;

namespace DortaRia.Core.FVDB.DBEnum
{
    public static class PrintSelectHelper
    {

        /// <summary>
        /// Null, empty, unparsable, negative or out-of-range text all yield None because every
        /// exception is swallowed. For example, both "0x12" and "18" give the value 18.
        /// </summary>
        public static PrintSelect Parse(string? printSelectAsString)
        {
            try
            {
                if (!string.IsNullOrEmpty(printSelectAsString))
                {
                    // The prefix check is case-sensitive, so "0X12" takes the decimal branch,
                    // fails and returns None. The hex branch also rejects surrounding whitespace.
                    return printSelectAsString.StartsWith("0x", StringComparison.Ordinal)
                        ? (PrintSelect)UInt32.Parse(printSelectAsString[2..], System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture)
                            : (PrintSelect)UInt32.Parse(printSelectAsString, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }

            return PrintSelect.None;

        }


        public static bool KeinAusdruck(this PrintSelect printSelect)
        {
            return printSelect == PrintSelect.None;
        }


        public static bool PrintSammelabrechnung(this PrintSelect printSelect)
        {
            // This is true only when every bit of the member is set, not just some of them.
            return (printSelect & PrintSelect.Sammelabrechnung) == PrintSelect.Sammelabrechnung;
        }


        public static bool PrintVerkaufsProtokoll(this PrintSelect printSelect)
        {
            return (printSelect & PrintSelect.Verkaufsprotokoll) == PrintSelect.Verkaufsprotokoll;
        }

        public static bool PrintBefoerderungspapier(this PrintSelect printSelect)
        {
            return (printSelect & PrintSelect.Befoerderungspapier) == PrintSelect.Befoerderungspapier;
        }

        public static bool PrintTourPapiere(this PrintSelect printSelect)
        {
            return (printSelect & PrintSelect.TourPapiere) == PrintSelect.TourPapiere;
        }

        public static bool PrintCashBalance(this PrintSelect printSelect)
        {
            return (printSelect & PrintSelect.CashBalance) == PrintSelect.CashBalance;
        }

        public static bool IsWithoutUserConfirmation(this PrintSelect printSelect)
        {
            return (printSelect & PrintSelect.WithoutUserConfirmation) == PrintSelect.WithoutUserConfirmation;
        }
    }
}
