/*
 * Fills the receipt's keywords from a sale and prints it with the sale's lines as the table. Net
 * and gross are summed here from the lines not marked as text. The caller may override the printed
 * gross with an amount. Printing only happens once a layout for the receipt type and company is
 * found.
 */
using System.Data;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Model;
using DortaRia.Core.Print.Parsing;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.DocumentType
{
    /// <summary>The receipt of a sale: its lines as the table, the customer, number and totals as keywords.</summary>
    public class SaleReceipt : InitPrinter
    {
        public SaleReceipt(IWorkContext context, IPrinter printer = null) : base(context, printer)
        {
        }

        public bool GeneratePrint(VerkaufTable sale, BelegTyp belegTyp, int firmenId, int belegNr, PrintDruckTyp druckTyp, string signature, decimal? amount = null)
        {
            // A row counts as text only when its flag holds true; a false or empty (DBNull) flag
            // keeps the row as a priced line.
            var lines = sale.Verkauf.Rows.Cast<DataRow>().Where(r => !(r[(int)TONr.IsText] is bool isText && isText)).ToList();
            // Example: price 10, quantity 2 and extra quantity 1 give 30 for that line; the lines'
            // results are added up.
            var net = lines.Sum(r => Convert.ToDecimal(r[(int)TONr.Preis]) * (Convert.ToDecimal(r[(int)TONr.Menge]) + Convert.ToDecimal(r[(int)TONr.Menge_Mehr])));
            // Each line's net times one plus its rate: 30 at rate 19 gives 35.70, summed without
            // rounding.
            var gross = lines.Sum(r => Convert.ToDecimal(r[(int)TONr.Preis]) * (Convert.ToDecimal(r[(int)TONr.Menge]) + Convert.ToDecimal(r[(int)TONr.Menge_Mehr]))
                                       * (1 + Convert.ToDecimal(r[(int)TONr.MwSt]) / 100m));
            var hash = new PrintHash(_context.DB).RefreshData(_context, sale.Customer, null);
            hash["Belegnr"] = new KeywordAttributes(belegNr);
            hash["Belegtyp"] = new KeywordAttributes(belegTyp.ToString());
            // A normal print shows no print-type text; any other type prints its name.
            hash["Drucktyp"] = new KeywordAttributes(druckTyp == PrintDruckTyp.Normal ? "" : druckTyp.ToString());
            hash["Wertex"] = new KeywordAttributes(net, 2, false, false, false);
            hash["Wertin"] = new KeywordAttributes(amount ?? gross, 2, false, false, false);
            hash["Signatur"] = new KeywordAttributes(signature ?? "");

            SetLayout(hash, belegTyp, firmenId, _context.DB.svz.PrintCultureInfoStr);
            // Without a layout nothing is printed and the caller gets false.
            if (pageLayout == null)
                return false;

            PrintWithTable(sale.Verkauf);
            return true;
        }
    }
}
