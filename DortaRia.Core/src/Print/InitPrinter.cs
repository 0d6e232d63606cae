using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SkiaSharp;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Print.DocumentType;
using DortaRia.Core.Print.Extensions;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Model;
using DortaRia.Core.Print.Parsing;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper.Image;

namespace DortaRia.Core.Print
{
    /// <summary>
    /// Base of the document types. SetLayout loads the layout of the document type and company
    /// (tPrinterForm rows in the print culture, else those without a culture) and the keyword
    /// formats (tPrinterFormAttributes); the document fills its page parts from its data
    /// (FillFields), Paging splits them into pages and PrintPageDefinitions prints the pages and
    /// sends them to the printer of the PPCC. A print of printer type NoPrinter goes to a list file
    /// in the folder "out" next to the database.
    /// </summary>
    public abstract class InitPrinter : IPrintLogPrintData
    {
        /// <summary>Dots per millimetre of the bitmaps made for printing (203 dpi).</summary>
        private const float DotsPerMm = 8;

        protected readonly IWorkContext _context;
        protected readonly IPrinter printer;
        protected Parser parser = new Parser(new string[0], null);
        protected PageLayout pageLayout;
        private Dictionary<string, KeywordAttributes> _attributes = new Dictionary<string, KeywordAttributes>();
        private CultureInfo _culture = CultureInfo.CurrentCulture;
        private readonly List<(int textTyp, string text)> _additionalTexts = new List<(int, string)>();
        private List<PageData> _printedPages = new List<PageData>();

        /// <summary>Without a printer the one of the configured printer type is used.</summary>
        protected InitPrinter(IWorkContext context, IPrinter printer = null)
        {
            _context = context;
            this.printer = printer ?? BasePrinter.CreatePrinter(context.DB.svz.DruckerTyp, true, context.DB.svz);
            if (this.printer != null && this.printer.ImageGetter == null && this is IImageGetter imageGetter)
                this.printer.ImageGetter = imageGetter;
        }

        /// <summary>How the last print ended; start until something was printed.</summary>
        public PrintPrinted Printed { get; private set; } = PrintPrinted.start;

        public bool HasLayout => pageLayout != null;

        /// <summary>The printer data of the last print, page by page.</summary>
        public List<PageData> GetPrintLogPrintData() => _printedPages;

        /// <summary>
        /// Loads the layout; the parser then fills the layout's fields from the hash. False, and no
        /// page layout, when the company has no layout for the document type.
        /// </summary>
        public bool SetLayout(Dictionary<string, KeywordAttributes> hash, BelegTyp belegTyp, int firmenId, string cultureInfo)
        {
            var formLines = new List<(string culture, string line)>();
            _attributes = new Dictionary<string, KeywordAttributes>();
            try
            {
                var con = _context.DB.GetDBConnection();
                using (var select = con.GetSelect())
                {
                    select.SELECT(tPrinterForm.formatLine, tPrinterForm.cultureInfo);
                    select.WHERE().EQUAL(tPrinterForm.firmenID, firmenId).AND().EQUAL(tPrinterForm.belegTyp, (int)belegTyp);
                    select.ORDERBY(tPrinterForm.id, true);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                            formLines.Add((reader.GetString(tPrinterForm.cultureInfo, "").ToLowerInvariant(), reader.GetString(tPrinterForm.formatLine, "")));
                    }
                }

                using (var select = con.GetSelect())
                {
                    select.SELECT(DBTables.tPrinterFormAttributes);
                    select.WHERE().EQUAL(tPrinterFormAttributes.firmenID, firmenId).AND().EQUAL(tPrinterFormAttributes.belegTyp, (int)belegTyp);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                        {
                            _attributes[reader.GetString(tPrinterFormAttributes.keyword, "")] = new KeywordAttributes(
                                reader.GetString(tPrinterFormAttributes.val, ""), reader.GetByte(tPrinterFormAttributes.kommastellen, 0),
                                reader.GetBool(tPrinterFormAttributes.bold, false), reader.GetBool(tPrinterFormAttributes.italic, false),
                                reader.GetBool(tPrinterFormAttributes.underline, false));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            try
            {
                _culture = string.IsNullOrEmpty(cultureInfo) ? _context.DB.svz.PrintCulture : new CultureInfo(cultureInfo);
            }
            catch (CultureNotFoundException)
            {
                _culture = _context.DB.svz.PrintCulture;
            }

            var culture = (cultureInfo ?? "").ToLowerInvariant();
            if (!formLines.Any(l => l.culture == culture))
                culture = "";
            parser = new Parser(formLines.Where(l => l.culture == culture).Select(l => l.line), hash);

            pageLayout = formLines.Any(l => l.culture == culture) ? parser.Layout : null;
            if (pageLayout == null)
            {
                Log.ConfigError($"No layout for {belegTyp} of company {firmenId}!", LogCategory.Print);
                return false;
            }

            pageLayout.PageLength = (byte?)printer?.PrinterOverrideMaxLinesPerPage ?? pageLayout.PageLength ?? (byte)_context.DB.svz.GetInt(SvzValues.drPageLength);
            return true;
        }

        /// <summary>
        /// Adds the lines of the group: once without a data view, once per row with one, and once
        /// with the sums of the number columns when sum is set. A table row's columns come before
        /// the keywords of the same name.
        /// </summary>
        protected void FillFields(LineGroup lineGroup, DataView dtView = null, bool sum = false)
        {
            if (lineGroup == null)
                return;

            if (dtView == null)
                AddLines(lineGroup, null);
            else if (sum)
                AddLines(lineGroup, dtView.Table.Columns.Cast<DataColumn>()
                    .Select(c => IsNumber(c.DataType) ? (object)dtView.Cast<DataRowView>().Sum(r => ToDecimal(r.Row[c])) : null).ToArray());
            else
                foreach (DataRowView row in dtView)
                    AddLines(lineGroup, row.Row.ItemArray);
        }

        /// <summary>
        /// The number columns of the table that the footer (or the carry-over header) prints, by
        /// field name.
        /// </summary>
        protected Dictionary<string, CarryOverColumn> SearchCarryOverFields(DataTable table, LineGroup footer, LineGroup carryOverHeader)
        {
            var columns = new Dictionary<string, CarryOverColumn>();
            foreach (var entry in new[] { footer, carryOverHeader }.Where(g => g != null)
                         .SelectMany(g => g.lineDefs).SelectMany(l => l.Entries).Where(e => e.Field != null))
            {
                int index = PageParts.ColumnIndexOf(table, entry.Field);
                if (index >= 0 && IsNumber(table.Columns[index].DataType))
                    columns[entry.Field] = new CarryOverColumn(index);
            }
            return columns;
        }

        /// <summary>Sums the first rowCount rows into the columns and sets the sums as keywords.</summary>
        protected void CalcCarryOverFields(DataView dtView, int rowCount, Dictionary<string, CarryOverColumn> carryOverFields)
        {
            foreach (var field in carryOverFields)
            {
                field.Value.Sum = dtView.Cast<DataRowView>().Take(rowCount).Sum(r => ToDecimal(r.Row[field.Value.ColumnIndex]));
                parser.keywordHash.SetEntry(field.Key, field.Value.Sum);
            }
        }

        /// <summary>
        /// Prints the pages: each page's header is filled for that page (keywords "pnr" page number,
        /// "page" number and count), a layout with a page length ends every page with a form feed.
        /// </summary>
        protected void PrintPageDefinitions(List<PageDefinition> pageList)
        {
            if (printer == null || pageLayout == null)
            {
                Log.ConfigError(printer == null ? $"No printer for printer type {_context.DB.svz.DruckerTyp}!" : "No layout loaded!", LogCategory.Print);
                Printed = PrintPrinted.printStartErr;
                return;
            }

            try
            {
                printer.InitializePrinterPage(pageLayout.PageLength ?? 0, pageLayout.Landscape, _context.DB.svz.GetString(SvzValues.printerInitStr));
                if (pageLayout.Elite)
                    printer.SetElitePitch();
                else
                    printer.SetPicaPitch();
                if (pageLayout.Charset != null)
                    printer.SetCharset(pageLayout.Charset.Value);

                for (int i = 0; i < pageList.Count; i++)
                {
                    printer.SetFirstPrintableLine();
                    parser.keywordHash.SetEntry(HashKeywords.special_PageNo, i + 1);
                    parser.keywordHash.SetEntry(HashKeywords.special_PageOf, $"{i + 1}/{pageList.Count}");

                    var header = pageList[i].Header;
                    header?.Lines.Clear();
                    FillFields(header);
                    foreach (var line in (header?.Lines ?? new List<Line>()).Concat(pageList[i].Lines))
                    {
                        if (line.Image != null)
                            PrintImage(line);
                        else
                            printer.Write(line);
                    }

                    if (pageLayout.PageLength > 0)
                        printer.FormFeed();
                }

                _printedPages = printer.GetBinaryPages();
                Printed = Send(_printedPages) ? PrintPrinted.printed : PrintPrinted.printerror;
            }
            catch (Exception e)
            {
                Log.Error(e);
                Printed = PrintPrinted.printerror;
            }
        }

        /// <summary>Sets the session and the session's driver (number and name).</summary>
        protected void AddDriverData(Dictionary<string, KeywordAttributes> hash, int deviceID, int sessId)
        {
            hash.SetEntry(HashKeywords.SessionId, sessId);
            try
            {
                using (var select = _context.DB.GetDBConnection().GetSelect())
                {
                    select.SelectJoints(tFahrer.nummer, tFahrer.name);
                    select.JOIN(DBTables.tSession, Join.Inner, DBTables.tFahrer).EQUAL(tSession.fahrerID, tFahrer.id);
                    select.WHERE().EQUAL(tSession.deviceID, deviceID).AND().EQUAL(tSession.id, sessId);
                    using (var reader = select.Do())
                    {
                        if (reader.Read())
                        {
                            hash.SetEntry(HashKeywords.DriverNo, reader.GetString(tFahrer.nummer, string.Empty));
                            hash.SetEntry(HashKeywords.DriverName, reader.GetString(tFahrer.name, string.Empty));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Collects the additional texts of a safety check of the group with the outcome: rows of
        /// tTextZuordnung of the document type SafetyCheck with the group in extID1 and the outcome
        /// in extID2, in the order of zeilen; textTyp 0 puts the text under the page header, any
        /// other above the footer (see GenerateAdditionalLines). The texts are in tText.
        /// </summary>
        protected void SetZusatztexteSafetyCheck(SafetyGroup safetyGroup, SafetyCheckSummaryType summaryType)
        {
            try
            {
                using (var select = _context.DB.GetDBConnection().GetSelect())
                {
                    select.SelectJoints(tTextZuordnung.textTyp, tText.text);
                    select.JOIN(DBTables.tTextZuordnung, Join.Inner, DBTables.tText).EQUAL(tTextZuordnung.textID, tText.id);
                    select.WHERE().EQUAL(tTextZuordnung.tabTyp, (int)BelegTyp.SafetyCheck)
                        .AND().EQUAL(tTextZuordnung.extID1, (int)safetyGroup)
                        .AND().EQUAL(tTextZuordnung.extID2, (int)summaryType);
                    select.ORDERBY(tTextZuordnung.zeilen, true);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                            _additionalTexts.Add((reader.GetInt32(tTextZuordnung.textTyp, 0), reader.GetString(tText.text, string.Empty)));
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Prints the layout's page parts with the rows as the table: the headers with their additional texts, the
        /// table header, a line group per row and the footer, split into pages.
        /// </summary>
        protected void PrintWithTable(DataTable rows)
        {
            var parts = parser.GetPageParts();
            var headerFirst = parts.Parse(PagePartType.header_first);
            var headerAlways = parts.Parse(PagePartType.header_always);
            var tableHeader = parts.Parse(PagePartType.tableHeader);
            var table = parts.Parse(PagePartType.table, rows);
            var footer = parts.Parse(PagePartType.footer);
            GenerateAdditionalLines(headerFirst);
            GenerateAdditionalLines(headerAlways);
            FillFields(tableHeader);
            FillFields(table, new DataView(rows));
            FillFields(footer);

            var paging = new Paging(headerFirst, headerAlways);
            paging.GeneratePages(new List<LineGroup> { tableHeader, table, footer }, pageLayout);
            PrintPageDefinitions(paging.PageList);
        }

        /// <summary>Adds the additional texts for the part as fixed lines: header texts to a header, footer texts to the footer.</summary>
        protected void GenerateAdditionalLines(LineGroup lineGroup)
        {
            if (lineGroup == null)
                return;

            int textTyp = lineGroup.Type == PagePartType.footer ? 1 : 0;
            foreach (var text in _additionalTexts.Where(t => (t.textTyp == 0 ? 0 : 1) == textTyp))
            {
                foreach (var textLine in text.text.Replace("\r\n", "\n").Split('\n'))
                {
                    var lineDef = new LineDef();
                    lineDef.Entries.Add(new LineDefEntry { Text = textLine, Position = new LinePosition { Width = textLine.Length } });
                    lineGroup.lineDefs.Add(lineDef);
                }
            }
        }

        /// <summary>The signature image in the given size (plus deltaSize) in millimetres; null without a readable image.</summary>
        protected ImageWithMultipleRefs GetSignatureBitmap(byte[] signature, SizeF size, SizeF deltaSize)
        {
            if (signature == null || signature.Length == 0)
                return null;

            var bitmap = SKBitmap.Decode(signature);
            if (bitmap == null)
                return null;

            int width = (int)((size.Width + deltaSize.Width) * DotsPerMm);
            int height = (int)((size.Height + deltaSize.Height) * DotsPerMm);
            if (width > 0 && height > 0 && (width != bitmap.Width || height != bitmap.Height))
            {
                var scaled = bitmap.Resize(new SKImageInfo(width, height), new SKSamplingOptions(SKFilterMode.Linear));
                bitmap.Dispose();
                bitmap = scaled;
            }

            var image = new ImageWithMultipleRefs(bitmap);
            image.IncrementNumberOfReferences();
            return image;
        }

        private void AddLines(LineGroup lineGroup, object[] row)
        {
            foreach (var lineDef in lineGroup.lineDefs)
            {
                if (lineDef.Image != null)
                {
                    lineGroup.Lines.Add(new Line { Image = lineDef.Image, Rows = lineDef.Rows });
                    continue;
                }

                var texts = lineDef.Entries.Select(e => e.Field == null ? e.Text : GetText(e, row, out _)).ToList();
                bool anyValue = lineDef.Entries.Where((e, i) => e.Field != null && texts[i].Length > 0).Any();
                if (lineDef.Ignore == IgnoreLine.IfEmpty && !anyValue || lineDef.Ignore == IgnoreLine.IfNotEmpty && anyValue)
                    continue;

                // What follows a field without a width moves right by the length of its value.
                var positions = new LinePosition[texts.Count];
                int shift = 0;
                for (int i = 0; i < texts.Count; i++)
                {
                    var position = lineDef.Entries[i].Position;
                    positions[i] = shift == 0 ? position : new LinePosition { Column = position.Column + shift, Width = position.Width, Direction = position.Direction };
                    if (lineDef.Entries[i].Field != null && position.Width == 0)
                        shift += texts[i].Length;
                }

                // A text longer than its width goes on in the same columns of the lines below.
                var done = new int[texts.Count];
                bool first = true;
                while (first || Enumerable.Range(0, texts.Count).Any(i => done[i] < texts[i].Length))
                {
                    var line = new Line();
                    for (int i = 0; i < texts.Count; i++)
                    {
                        if (done[i] >= texts[i].Length)
                            continue;

                        var entry = lineDef.Entries[i];
                        var format = entry.Field == null ? new EntryFormat() : FormatOf(entry.Field);
                        int rest = texts[i].Length - done[i];
                        int length = printer?.GetMaxTextLength(texts[i], done[i], positions[i], format, format) ?? rest;
                        length = length <= 0 ? rest : Math.Min(length, rest);
                        line.Entries.Add(new LineEntry { Text = texts[i].Substring(done[i], length), Position = positions[i], Format = format });
                        done[i] += length;
                    }
                    lineGroup.Lines.Add(line);
                    first = false;
                }
            }
        }

        private string GetText(LineDefEntry entry, object[] row, out KeywordAttributes attributes)
        {
            _attributes.TryGetValue(entry.Field, out attributes);
            object value = entry.ColumnIndex >= 0 && row != null ? row[entry.ColumnIndex] : GetKeywordValue(entry.Field, attributes);

            switch (value)
            {
                case null:
                case DBNull _:
                    return string.Empty;
                case string text:
                    return text;
                case DateTime date:
                    return date.ToString(entry.Format ?? "g", _culture);
                case IFormattable number when IsNumber(value.GetType()):
                    // The layout's decimal places count only when the keyword has attributes there.
                    return number.ToString(entry.Format ?? (attributes != null ? "N" + attributes.decimalPlaces : null), _culture);
                case IFormattable formattable:
                    return formattable.ToString(entry.Format, _culture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>The hash value, else the layout's value, else the current date for the date keywords.</summary>
        private object GetKeywordValue(string keyword, KeywordAttributes layoutAttributes)
        {
            if (parser.keywordHash.TryGetValue(keyword, out var attributes) && attributes.val != null)
                return attributes.val;
            if (layoutAttributes?.val is string text && text.Length > 0)
                return text;

            switch (keyword)
            {
                case HashKeywords.special_Date:
                    return DateTime.Now.ToString("g", _culture);
                case HashKeywords.special_DateShort:
                    return DateTime.Now.ToString("d", _culture);
                case HashKeywords.special_DateAsDate:
                    return DateTime.Now;
                default:
                    return null;
            }
        }

        private EntryFormat FormatOf(string keyword)
        {
            if (!_attributes.TryGetValue(keyword, out var attributes))
                parser.keywordHash.TryGetValue(keyword, out attributes);
            return attributes == null
                ? new EntryFormat()
                : new EntryFormat { bold = attributes.bold, italic = attributes.italic, underline = attributes.underline };
        }

        /// <summary>An image line: the image the document picks, else the stored image of the id; an empty space without one.</summary>
        private void PrintImage(Line line)
        {
            var image = line.Image;
            using (var bitmap = printer.ImageGetter?.GetBitmap(image.ImageIdBase, image.AddFields, image.SizeMm, SizeF.Empty)
                                ?? (image.ImageIdBase > 0 ? _context.DB.imageController?.GetImageWithMultipleRefs(image.ImageIdBase, false) : null))
            {
                if (bitmap?.Bitmap != null)
                    printer.PrintGraphic(bitmap.Bitmap, 0, new RectangleF(0, 0, image.SizeMm.Width, image.SizeMm.Height), true, false);
                else
                    printer.SetRelativeVerticalPrintPositionMm(line.Rows * printer.LineHeightInMm);
            }
        }

        /// <summary>
        /// Sends the pages to the printer of the PPCC, block by block with the split-print interval
        /// between blocks; false when the PPCC does not take one. NoPrinter writes the list file.
        /// </summary>
        private bool Send(List<PageData> pages)
        {
            if (printer.PrinterType == PrinterType.NoPrinter)
            {
                var folder = Path.Combine(Path.GetDirectoryName(_context.DB.dbLagerverkPath) ?? string.Empty, "out");
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, $"{GetType().Name}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.lst"),
                    pages.SelectMany(p => p).SelectMany(b => b).ToArray());
                return true;
            }

            var ppcc = _context.DB.PPCCManage;
            if (ppcc == null)
                return false;

            int interval = (printer as ISplitPrint)?.SplitPrintIntervalMs ?? 0;
            bool firstBlock = true;
            foreach (var block in pages.SelectMany(p => p))
            {
                if (!firstBlock && interval > 0)
                    Thread.Sleep(interval);
                firstBlock = false;
                if (ppcc.Print(block) <= 0)
                {
                    Log.Error("The PPCC did not take the print data.");
                    return false;
                }
            }
            return true;
        }

        private static bool IsNumber(Type type) =>
            type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int) ||
            type == typeof(long) || type == typeof(short) || type == typeof(byte);

        private static decimal ToDecimal(object value) =>
            value == null || value == DBNull.Value || !IsNumber(value.GetType()) ? 0m : Convert.ToDecimal(value);
    }
}
