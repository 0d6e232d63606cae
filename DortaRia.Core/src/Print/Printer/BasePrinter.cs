/*
 * Collects printer output into blocks, blocks into pages (PageData) and pages into a list, which
 * GetBinaryPages hands out. Write places each entry of a line at its column, wraps it in format
 * commands, ends the line with a carriage return and feeds the line's height; PrintGraphic feeds
 * to the graphic and appends its command. CurrentYMm moves only forward until FormFeed resets it.
 * After each line or graphic, SplitIfNeeded closes the current block once SplitPrintMaxHeightMm
 * has been printed since the block began. The protected command hooks return no bytes here, so
 * subclasses change the output by overriding them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using SkiaSharp;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Parsing;

namespace DortaRia.Core.Print.Printer
{
    /// <summary>
    /// A line printer: each line is its text with the entries at their columns, and a page ends with
    /// a form feed. By itself it is the printer of type NoPrinter, whose output is plain text for a
    /// list file; EpsonPrinter adds the control codes of its command language and PdfPrinter draws
    /// the lines into a PDF. Vertical positions are millimetres from the top of the page.
    /// </summary>
    public class BasePrinter : IPrinter, ISplitPrint
    {
        /// <summary>
        /// Pica is 10 characters per inch, so 25.4 / 10 = 2.54 mm per character; Elite is 12 per
        /// inch, about 2.12 mm.
        /// </summary>
        protected const float PicaCharWidthMm = 25.4f / 10;
        protected const float EliteCharWidthMm = 25.4f / 12;
        protected static readonly Encoding PrinterEncoding = Encoding.Latin1;
        protected static readonly byte[] NoBytes = new byte[0];
        private static readonly byte[] FormFeedBytes = { 0x0C };

        /// <summary>
        /// Finished pages; _page holds the closed blocks of the page begun and _block the bytes
        /// appended since the last block ended.
        /// </summary>
        private readonly List<PageData> _pages = new List<PageData>();
        private PageData _page = new PageData();
        private MemoryStream _block = new MemoryStream();
        /// <summary>
        /// Vertical position where the current block began, measured against CurrentYMm by
        /// SplitIfNeeded.
        /// </summary>
        private float _blockStartMm;
        private MsPosition _msPosition;
        /// <summary>
        /// Starts at 1 and is increased by each FormFeed.
        /// </summary>
        protected int PageCounter = 1;
        protected float CurrentXMm;
        protected float CurrentYMm;
        /// <summary>
        /// Changed only by SetPitch.
        /// </summary>
        protected float CharWidthMm = PicaCharWidthMm;

        public BasePrinter(PrinterType printerType)
        {
            PrinterType = printerType;
        }

        /// <summary>
        /// The printer for the configured type; null for a type whose command language is not
        /// supported, or a PDF printer without a PDF generator. With useSplitPrint the printer takes
        /// the split-print settings (SplitPrintMaxHeightMm, SplitPrintIntervalMs) from the svz.
        /// </summary>
        public static IPrinter CreatePrinter(PrinterType printerType, bool useSplitPrint, SVZ svz)
        {
            BasePrinter printer;
            // All Epson-family and Tally types share EpsonPrinter; any other type gives null.
            switch (printerType)
            {
                case PrinterType.NoPrinter:
                    printer = new BasePrinter(printerType);
                    break;
                case PrinterType.EpsonTmU295:
                case PrinterType.TallyGenicom:
                case PrinterType.TallyBartec:
                case PrinterType.TallyCodepage437:
                case PrinterType.TallyDP580:
                    printer = new EpsonPrinter(printerType);
                    break;
                case PrinterType.Pdf:
                    // Without a registered PDF generator the result is null.
                    printer = UI.TryResolve<IPdfGenerator>(out var pdfGenerator) ? new PdfPrinter(pdfGenerator) : null;
                    break;
                default:
                    return null;
            }

            // Without split print, SplitPrintMaxHeightMm stays 0, which SplitIfNeeded treats as
            // off.
            if (printer != null && useSplitPrint && svz != null)
            {
                printer.SplitPrintMaxHeightMm = svz.GetDecimal(SvzValues.SplitPrintMaxHeightMm);
                printer.SplitPrintIntervalMs = svz.GetInt(SvzValues.SplitPrintIntervalMs);
            }
            return printer;
        }

        public int? PrinterOverrideMaxLinesPerPage { get; protected set; }
        public bool LandscapeMode { get; private set; }
        public PrinterType PrinterType { get; }
        public float LineHeightInMm => PageLayout.RowHeightMm;
        public IImageGetter ImageGetter { get; set; }
        public decimal SplitPrintMaxHeightMm { get; set; }
        public int SplitPrintIntervalMs { get; set; }

        public virtual int GetMaxTextLength(string text, int startIndex, LinePosition linePosition, EntryFormat lineFormat, EntryFormat combinedFormat)
        {
            // With text "Hello World" and startIndex 6, rest is 5: width 3 gives 3, width 0 (no
            // width) gives all 5.
            int rest = text.Length - startIndex;
            return linePosition.Width > 0 ? Math.Min(rest, linePosition.Width) : rest;
        }

        public void SetMsPosition(MsPosition msPos) => _msPosition = msPos;

        /// <summary>
        /// Goes through SetAbsoluteVerticalPrintPositionMm, so a position above the current one has
        /// no effect.
        /// </summary>
        public void MsUseVerticalPos()
        {
            if (_msPosition != null)
                SetAbsoluteVerticalPrintPositionMm(_msPosition.VerticalPositionMm);
        }

        public void MsPositionAfterPrint()
        {
            if (_msPosition != null)
                AddDistanceInMm(_msPosition.HeightMm);
        }

        public virtual void InitializePrinterPage(byte pageLength, bool isLandscape, string initString)
        {
            LandscapeMode = isLandscape;
            // The base InitCommand returns no bytes, so only LandscapeMode changes here.
            Append(InitCommand(pageLength, initString));
        }

        public void SetFirstPrintableLine()
        {
            CurrentXMm = 0;
            CurrentYMm = 0;
        }

        public void SetAbsoluteHorizontalPrintPositionMm(float x) => CurrentXMm = x;

        /// <summary>Paper only moves forward: a position above the current one is ignored.</summary>
        public void SetAbsoluteVerticalPrintPositionMm(float yAbsolute)
        {
            // With CurrentYMm at 20, a target of 15 is ignored and a target of 30 feeds 10 mm.
            if (yAbsolute > CurrentYMm)
                AddDistanceInMm(yAbsolute - CurrentYMm);
        }

        public void SetRelativeVerticalPrintPositionMm(float yRelative) => AddDistanceInMm(yRelative);

        public virtual void AddDistanceInMm(float distanceMm)
        {
            // Zero or negative distances feed nothing, so CurrentYMm never decreases except in
            // FormFeed. Otherwise the base FeedCommand writes one newline per line height,
            // rounded, yet CurrentYMm still grows by the exact distance.
            if (distanceMm <= 0)
                return;
            Append(FeedCommand(distanceMm));
            CurrentYMm += distanceMm;
        }

        /// <summary>
        /// Takes the lower of the two positions: row 3 is at 3 × LineHeightInMm unless the given
        /// millimetres lie further down.
        /// </summary>
        public void GotoRow(float absoluteVerticalPositionMm, int row) =>
            SetAbsoluteVerticalPrintPositionMm(Math.Max(absoluteVerticalPositionMm, row * LineHeightInMm));

        public int GetPageCounter() => PageCounter;

        public virtual void FormFeed()
        {
            // The form feed byte is appended first so it ends the page's last block; then the
            // position and the block start go back to the top.
            Append(FormFeedBytes);
            EndPage();
            PageCounter++;
            CurrentYMm = 0;
            _blockStartMm = 0;
        }

        public void SetPicaPitch() => SetPitch(false);

        public void SetElitePitch() => SetPitch(true);

        private void SetPitch(bool elite)
        {
            CharWidthMm = elite ? EliteCharWidthMm : PicaCharWidthMm;
            Append(PitchCommand(elite));
        }

        public void SetCharset(EpsonLanguageCharSets charset) => Append(CharsetCommand(charset));

        public string GetPrintString(Line lineToPrint)
        {
            var text = new StringBuilder();
            // Entries come in column order; each is padded to its column and overwrites the
            // characters it covers, e.g. "xy" at column 2 over "ABCDE" gives "ABxyE".
            foreach (var (column, entryText, _) in Place(lineToPrint))
            {
                if (text.Length < column)
                    text.Append(' ', column - text.Length);
                text.Remove(column, Math.Min(entryText.Length, text.Length - column)).Insert(column, entryText);
            }
            return text.ToString().TrimEnd();
        }

        public virtual void Write(Line line)
        {
            // Printer column reached so far, used to pad with spaces and to cut overlapping text.
            int column = 0;
            foreach (var (start, entryText, format) in Place(line))
            {
                // Text that would overlap the one before it loses its first characters.
                var text = start < column ? entryText.Substring(Math.Min(entryText.Length, column - start)) : entryText;
                // Example: after output ending at column 10, "Hello" placed at column 8 loses two
                // characters and "llo" prints at 10; fully overlapped text is skipped.
                if (text.Length == 0)
                    continue;
                Append(PrinterEncoding.GetBytes(new string(' ', Math.Max(0, start - column))));
                Append(FormatCommand(format, true));
                Append(PrinterEncoding.GetBytes(text));
                Append(FormatCommand(format, false));
                column = Math.Max(start, column) + text.Length;
            }
            // The carriage return returns to the line start; the feed then moves down by every row
            // the line takes.
            Append(PrinterEncoding.GetBytes("\r"));
            AddDistanceInMm(LineHeightInMm * line.Rows);
            SplitIfNeeded();
        }

        public virtual void PrintGraphic(SKBitmap img, byte dotDensity, RectangleF boundsMm, bool verticalPositionIsRelative, bool autoReverse)
        {
            if (verticalPositionIsRelative)
                AddDistanceInMm(boundsMm.Y);
            else
                SetAbsoluteVerticalPrintPositionMm(boundsMm.Y);

            // Without a size, 8 pixels count as 1 mm: a bitmap 400 pixels high takes 50 mm.
            var heightMm = float.IsNaN(boundsMm.Height) ? img.Height / 8f : boundsMm.Height;
            var widthMm = float.IsNaN(boundsMm.Width) ? img.Width / 8f : boundsMm.Width;
            var command = GraphicCommand(img, dotDensity, CurrentXMm + boundsMm.X, widthMm, heightMm);
            // A printer without graphics still feeds past the space, so the lines below keep their
            // positions.
            if (command == null)
            {
                AddDistanceInMm(heightMm);
            }
            else
            {
                Append(command);
                // The graphic command feeds the paper itself, so only the tracked position moves.
                CurrentYMm += heightMm;
            }
            SplitIfNeeded();
        }

        /// <summary>Line printers draw no boxes.</summary>
        public virtual void PrintBox(RectangleF boundsMm, BoxThickness thicknessMm, bool relative, bool autoReverse)
        {
        }

        public void DumpOutPlainText(string text, byte linesPerPage)
        {
            // Counts the lines written so far; linesPerPage 0 never feeds a form.
            int count = 0;
            foreach (var textLine in text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = new Line();
                // Column 0 and width 0 print the whole text unaligned and uncut.
                line.Entries.Add(new LineEntry { Text = textLine, Position = new LinePosition(), Format = new EntryFormat() });
                Write(line);
                if (linesPerPage > 0 && ++count % linesPerPage == 0)
                    FormFeed();
            }
        }

        /// <summary>The pages written so far; the page begun is closed first.</summary>
        public virtual List<PageData> GetBinaryPages()
        {
            // Closes the page only if anything is pending, so a second call adds no empty page;
            // the list returned is a new one.
            if (_block.Length > 0 || _page.Count > 0)
                EndPage();
            return _pages.ToList();
        }

        /// <summary>A list file (NoPrinter) has no printer to send a form feed to.</summary>
        public virtual byte[] GetPrintDataForFormFeed() => PrinterType == PrinterType.NoPrinter ? null : FormFeedBytes;

        /// <summary>
        /// Each entry's start column and text, aligned in its width; text longer than the width is
        /// cut, as the layout wraps it before.
        /// </summary>
        protected static IEnumerable<(int column, string text, EntryFormat format)> Place(Line line)
        {
            // Sorted by column so that later entries overwrite or cut earlier ones consistently in
            // GetPrintString and Write.
            foreach (var entry in line.Entries.OrderBy(e => e.Position.Column))
            {
                var text = entry.Text ?? string.Empty;
                var position = entry.Position;
                int column = position.Column;
                if (position.Width > 0)
                {
                    if (text.Length > position.Width)
                        text = text.Substring(0, position.Width);
                    int free = position.Width - text.Length;
                    // Width 10 and text "abc" leave 7 free: right alignment adds 7, centre adds 3
                    // (integer division) and left adds 0.
                    column += position.Direction == Alignment.Right ? free : position.Direction == Alignment.Center ? free / 2 : 0;
                }
                yield return (column, text, entry.Format ?? new EntryFormat());
            }
        }

        /// <summary>
        /// Command hooks for subclasses; each returns no bytes here.
        /// </summary>
        protected virtual byte[] InitCommand(byte pageLength, string initString) => NoBytes;
        protected virtual byte[] PitchCommand(bool elite) => NoBytes;
        protected virtual byte[] CharsetCommand(EpsonLanguageCharSets charset) => NoBytes;
        protected virtual byte[] FormatCommand(EntryFormat format, bool on) => NoBytes;

        /// <summary>Plain text feeds whole lines.</summary>
        protected virtual byte[] FeedCommand(float distanceMm) =>
            PrinterEncoding.GetBytes(string.Concat(Enumerable.Repeat("\n", (int)Math.Round(distanceMm / LineHeightInMm))));

        /// <summary>The commands printing the bitmap and feeding past it; null when the printer prints no graphics.</summary>
        protected virtual byte[] GraphicCommand(SKBitmap img, byte dotDensity, float xMm, float widthMm, float heightMm) => null;

        protected void Append(byte[] bytes)
        {
            // Null is skipped, so a hook may return null instead of an empty array.
            if (bytes != null)
                _block.Write(bytes, 0, bytes.Length);
        }

        /// <summary>With split print on, a page is sent in parts of at most SplitPrintMaxHeightMm.</summary>
        private void SplitIfNeeded()
        {
            // With a maximum of 50 mm and a block begun at 0, a line ending at 52 mm closes the
            // block and the next one begins at 52.
            if (SplitPrintMaxHeightMm > 0 && (decimal)(CurrentYMm - _blockStartMm) >= SplitPrintMaxHeightMm)
            {
                EndBlock();
                _blockStartMm = CurrentYMm;
            }
        }

        private void EndBlock()
        {
            // An empty block is not stored, so a page never holds zero-length blocks.
            if (_block.Length > 0)
                _page.Add(_block.ToArray());
            _block = new MemoryStream();
        }

        private void EndPage()
        {
            // The open block is closed first so its bytes belong to the page being finished.
            EndBlock();
            _pages.Add(_page);
            _page = new PageData();
        }
    }
}
