/*
 * Contract for a print device. It covers page setup, cursor placement in millimetres or rows,
 * pitch and charset selection, writing Line objects, graphics and boxes, and a plain-text dump.
 * The produced output comes back as PageData pages or as form-feed bytes, and the Ms calls handle
 * MsPosition placement.
 */
using System.Collections.Generic;
using SkiaSharp;
using System.Drawing;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Parsing;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.Print.Printer
{
    public interface IPrinter
    {
        // Optional Property
        int? PrinterOverrideMaxLinesPerPage { get; }

        bool LandscapeMode { get; }
        PrinterType PrinterType { get; }

        float LineHeightInMm { get; }

        IImageGetter ImageGetter { get; set; }

        /// <summary>
        /// Works from a start index into text, so long text can be measured piece by piece against
        /// position and both formats.
        /// </summary>
        int GetMaxTextLength(string text, int startIndex, LinePosition linePosition, EntryFormat lineFormat, EntryFormat combinedFormat);
        
        void MsPositionAfterPrint();
        void MsUseVerticalPos();
        void SetMsPosition(MsPosition msPos);
        /// <summary>
        /// pageLength is a byte, so it ranges from 0 to 255; the init string is passed along with
        /// orientation.
        /// </summary>
        void InitializePrinterPage(byte pageLength, bool isLandscape, string initString);
        void SetFirstPrintableLine();
        /// <summary>
        /// Horizontal placement is absolute only, while vertical placement has both absolute and
        /// relative setters.
        /// </summary>
        void SetAbsoluteHorizontalPrintPositionMm(float x);
        void SetAbsoluteVerticalPrintPositionMm(float yAbsolute);
        void SetRelativeVerticalPrintPositionMm(float yRelative);
        
        void AddDistanceInMm(float distanceMm);
        void GotoRow(float absoluteVerticalPositionMm, int row);
        int GetPageCounter();
        void FormFeed();
        void SetPicaPitch();
        void SetElitePitch();
        void SetCharset(EpsonLanguageCharSets charset);
        string GetPrintString(Line lineToPrint);
        void Write(Line line);

        /// <summary>
        /// Same shape as IPdfGenerator.PrintGraphic without its currentY and bitmapDotsPerMm
        /// parameters.
        /// </summary>
        void PrintGraphic(SKBitmap img, byte dotDensity, RectangleF boundsMm, bool verticalPositionIsRelative, bool autoReverse);
        void PrintBox(RectangleF boundsMm, BoxThickness thicknessMm, bool relative, bool autoReverse);

        void DumpOutPlainText(string text, byte linesPerPage);

        List<PageData> GetBinaryPages();

        byte[] GetPrintDataForFormFeed();
    }
}
