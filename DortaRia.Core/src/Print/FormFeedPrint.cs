/*
 * Builds the printer-specific bytes for a form feed and sends them through the database's print
 * manager. PrintFormFeed delegates to GetPrintData, which creates a printer from the SVZ printer
 * type when none is passed. Any exception is logged and swallowed, so callers never see a failure.
 */
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Print.Printer;
using DortaRia.Common.MobileLogging;
using System;

namespace DortaRia.Core.Print
{
    public class FormFeedPrint
    {
        public static void PrintFormFeed(IWorkContext context, IPrinter printer = null)
        {
            try
            {
                byte[] printdata = GetPrintData(printer, context.DB.svz);

                if (printdata != null)
                {
                    Log.Trace("Sending form feed to printer ...", LogCategory.Print);
                    context.DB.PPCCManage.Print(printdata);
                }
                else
                    Log.Trace($"Form feed print data are null for {printer?.PrinterType ?? context.DB.svz.DruckerTyp}", LogCategory.Print);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return;
            }
        }

        public static byte[] GetPrintData(IPrinter printer, SVZ svz)
        {
            // Falls back to a printer built from the configured DruckerTyp.
            if (printer == null)
                printer = BasePrinter.CreatePrinter(svz.DruckerTyp, true, svz);

            // Null here makes PrintFormFeed log a trace instead of printing.
            if (printer == null)
                return null;

            return printer.GetPrintDataForFormFeed();
        }

   
    }
}
