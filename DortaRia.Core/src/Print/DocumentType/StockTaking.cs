/*
 * Builds a stock-taking printout from a DataTable, a customer and a load location. Keywords for
 * the customer and load location are loaded into the parser, and each page part is parsed. The
 * table header, rows and table footer are filled and collected as content blocks, followed by the
 * general footer. Paging then spreads those blocks over pages with first-page and repeating
 * headers, and the pages are printed. GeneratePrint sets the shared state (_printHash,
 * _dtStockTakingPrint, _contentBlockCollection) that CreateStockTakingContentBlock reads, so it
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Common.DB;
using DortaRia.Common.Extensions;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Model;
using DortaRia.Core.Print.Parsing;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.DocumentType
{
    public class StockTaking : InitPrinter
    {
        /// <summary>
        /// Ordered blocks handed to paging, rebuilt on each GeneratePrint call; block order is
        /// print order.
        /// </summary>
        private List<LineGroup> _contentBlockCollection;
        private PrintHash _printHash;
        private DataTable _dtStockTakingPrint;

        public StockTaking(IWorkContext context, IPrinter printer = null) : base(context, printer)
        {
        }

        /// <summary>
        /// Replaces the parser's keyword hash with data refreshed for this customer and load
        /// location.
        /// </summary>
        private void LoadHashVariables(
            Customer stockTakingCust,
            LoadLocation stockTakingLoadLoc
            )
        {
            parser.keywordHash = _printHash.RefreshData(
                        _context,
                        stockTakingCust,
                        stockTakingLoadLoc
                    );
        }

        public bool GeneratePrint(
            DataTable dtStockTakingPrint,
            Customer stockTakingCust,
            LoadLocation stockTakingLoadLoc
            )
        {
            // Paging needs a layout, so without one a config error is logged and nothing is
            // printed.
            if (pageLayout == null)
            {
                Log.ConfigError("No layout loaded!", LogCategory.Print, null);
                return false;
            }

            _printHash = new PrintHash(_context.DB);
            _dtStockTakingPrint = dtStockTakingPrint;

            PageParts pageParts = parser.GetPageParts();

            // Runs before any Parse or FillFields call so the parser already holds this customer's
            // and load location's keywords.
            LoadHashVariables(stockTakingCust, stockTakingLoadLoc);
            LineGroup lgHeaderFirst = pageParts.Parse(PagePartType.header_first, null);
            LineGroup lgHeaderAlways = pageParts.Parse(PagePartType.header_always, null);
            LineGroup lgStockTakingHeader = pageParts.Parse(PagePartType.tableHeader, null);
            // Only the table part receives the rows; the other parts are parsed without data.
            LineGroup lgStockTaking = pageParts.Parse(PagePartType.table, _dtStockTakingPrint);
            LineGroup lgStockTakingFooter = pageParts.Parse(PagePartType.tablefooter, null);
            LineGroup lgFooter = pageParts.Parse(PagePartType.footer, null);

            _contentBlockCollection = new List<LineGroup>();

            CreateStockTakingContentBlock(lgStockTakingHeader, lgStockTaking, lgStockTakingFooter);

            // The general footer is added after the stock-taking blocks, so it is still printed
            // when the table adds no block.
            FillFields(lgFooter, null, false);
            _contentBlockCollection.Add(lgFooter);

            Paging paging = new Paging(lgHeaderFirst, lgHeaderAlways);
            paging.GeneratePages(_contentBlockCollection, pageLayout);
            PrintPageDefinitions(paging.PageList);

            return true;
        }       

        /// <summary>
        /// Adds header, rows and table footer in that order, skipping any part that is null or has
        /// no lines. If every part is empty or the table has no rows, nothing is added.
        /// </summary>
        private void CreateStockTakingContentBlock(LineGroup lgStockTakingHeader, LineGroup lgStockTaking,
                                                LineGroup lgStockTakingFooter)
        {
            if ((lgStockTakingHeader != null && lgStockTakingHeader.lineDefs.Count > 0) ||
                (lgStockTaking != null && lgStockTaking.lineDefs.Count > 0) ||
               (lgStockTakingFooter != null && lgStockTakingFooter.lineDefs.Count > 0))
            {

                if (_dtStockTakingPrint.Rows.Count > 0)
                {
                    // Carry-over fields are found in the table footer before the rows are filled,
                    // so they can be calculated later.
                    Dictionary<string, CarryOverColumn> carryOverFields = SearchCarryOverFields(
                        _dtStockTakingPrint, lgStockTakingFooter, null);

                    if (lgStockTakingHeader != null && lgStockTakingHeader.lineDefs.Count > 0)
                    {
                        FillFields(lgStockTakingHeader, null, false);
                        _contentBlockCollection.Add(lgStockTakingHeader);
                    }

                    if (lgStockTaking != null && lgStockTaking.lineDefs.Count > 0)
                    {
                        FillFields(lgStockTaking, new DataView(_dtStockTakingPrint), false);
                        _contentBlockCollection.Add(lgStockTaking);
                    }

                    if (lgStockTakingFooter != null && lgStockTakingFooter.lineDefs.Count > 0)
                    {
                        // The full row count is passed, so for a 12-row table all 12 rows go into
                        // the carry-over values, which are ready before the footer is filled.
                        CalcCarryOverFields(new DataView(_dtStockTakingPrint),
                                            _dtStockTakingPrint.Rows.Count, carryOverFields);
                        FillFields(lgStockTakingFooter, null, false);
                        _contentBlockCollection.Add(lgStockTakingFooter);
                    }
                }
            }
        }
    }
}
