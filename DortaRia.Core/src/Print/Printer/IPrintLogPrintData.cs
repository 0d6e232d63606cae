/*
 * Returns print log data as PageData pages, the same page type IPrinter returns.
 */
using System.Collections.Generic;

namespace DortaRia.Core.Print.Printer
{
	public interface IPrintLogPrintData
	{
        List<PageData> GetPrintLogPrintData();
	}
}
