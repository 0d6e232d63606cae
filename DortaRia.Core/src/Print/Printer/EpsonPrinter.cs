using System;
using System.IO;
using SkiaSharp;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Print.Helper;

namespace DortaRia.Core.Print.Printer
{
    /// <summary>
    /// Printers of the ESC/P command language (the Epson slip and the Tally dot-matrix printers).
    /// </summary>
    public class EpsonPrinter : BasePrinter
    {
        private const byte Esc = 0x1B;

        public EpsonPrinter(PrinterType printerType) : base(printerType)
        {
        }

        /// <summary>Reset, the configured init string, then the page length in lines (0 keeps the printer's).</summary>
        protected override byte[] InitCommand(byte pageLength, string initString)
        {
            var command = new MemoryStream();
            command.Write(new[] { Esc, (byte)'@' });
            command.Write(PrinterEncoding.GetBytes(initString ?? string.Empty));
            if (pageLength > 0)
                command.Write(new[] { Esc, (byte)'C', pageLength });
            return command.ToArray();
        }

        protected override byte[] PitchCommand(bool elite) => new[] { Esc, (byte)(elite ? 'M' : 'P') };

        protected override byte[] CharsetCommand(EpsonLanguageCharSets charset) => new[] { Esc, (byte)'R', (byte)charset };

        protected override byte[] FormatCommand(EntryFormat format, bool on)
        {
            var command = new MemoryStream();
            if (format.bold)
                command.Write(new[] { Esc, (byte)(on ? 'E' : 'F') });
            if (format.italic)
                command.Write(new[] { Esc, (byte)(on ? '4' : '5') });
            if (format.underline)
                command.Write(new[] { Esc, (byte)'-', (byte)(on ? 1 : 0) });
            return command.ToArray();
        }

        /// <summary>Paper feed in steps of 1/180 inch, at most 255 steps per command.</summary>
        protected override byte[] FeedCommand(float distanceMm)
        {
            var command = new MemoryStream();
            for (int steps = (int)Math.Round(distanceMm / 25.4f * 180); steps > 0; steps -= 255)
                command.Write(new[] { Esc, (byte)'J', (byte)Math.Min(steps, 255) });
            return command.ToArray();
        }

        /// <summary>
        /// 8-dot bit image (ESC *) in bands of eight rows, 72 rows per inch; dotDensity is the
        /// command's density mode (0: 60, 1 and 2: 120, 3: 240 dots per inch across). The bitmap is
        /// scaled to the size in millimetres; a dark pixel prints a dot.
        /// </summary>
        protected override byte[] GraphicCommand(SKBitmap img, byte dotDensity, float xMm, float widthMm, float heightMm)
        {
            int dpiAcross = dotDensity == 0 ? 60 : dotDensity == 3 ? 240 : 120;
            int dotsAcross = (int)(widthMm / 25.4f * dpiAcross);
            int dotsDown = (int)(heightMm / 25.4f * 72);
            int position = (int)(xMm / 25.4f * 60);
            var command = new MemoryStream();

            for (int band = 0; band < dotsDown; band += 8)
            {
                command.Write(new[] { (byte)'\r', Esc, (byte)'$', (byte)(position % 256), (byte)(position / 256) });
                command.Write(new[] { Esc, (byte)'*', dotDensity, (byte)(dotsAcross % 256), (byte)(dotsAcross / 256) });
                for (int x = 0; x < dotsAcross; x++)
                {
                    byte column = 0;
                    for (int bit = 0; bit < 8 && band + bit < dotsDown; bit++)
                    {
                        var pixel = img.GetPixel(x * img.Width / dotsAcross, (band + bit) * img.Height / dotsDown);
                        if (pixel.Alpha > 127 && pixel.Red + pixel.Green + pixel.Blue < 384)
                            column |= (byte)(0x80 >> bit);
                    }
                    command.WriteByte(column);
                }
                command.Write(new[] { Esc, (byte)'J', (byte)20 });
            }
            return command.ToArray();
        }
    }
}
