/*
 * Drives the Android PDF generator in two ways and reads the produced bytes back with iTextSharp's
 * PdfReader. Wrapped in PdfPrinter, written lines and a form feed must come back as one PDF whose
 * two pages hold the right text. Used directly, ShowText must move MaxY while DrawLine leaves it,
 * and the date option must empty the document's date entries.
 */
using System.Text;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Printer;
using DortaRia.Droid.Printer;
using iTextSharp.text.pdf;
using Xunit;

namespace DortaRia.Tests.Droid;

/// <summary>The app's PDF generator (registered for IPdfGenerator) writing a receipt through the PDF printer.</summary>
public sealed class PdfGeneratorTests
{
    private static Line TextLine(string text) =>
        new() { Entries = { new LineEntry { Text = text, Position = new LinePosition(), Format = new EntryFormat() } } };

    /// <summary>
    /// Latin-1 turns each content byte into exactly one char, so the Contains checks compare raw
    /// bytes. The umlaut in the shop name matches only when it is stored as a single byte.
    /// </summary>
    private static string PageText(PdfReader reader, int page) => Encoding.Latin1.GetString(reader.GetPageContent(page));

    [Fact]
    public void PrinterWritesAReceiptAsPdf()
    {
        var printer = new PdfPrinter(new AndroidPdfGenerator());
        printer.InitializePrinterPage(60, false, "");
        printer.Write(TextLine("Bäckerei Huber"));
        printer.Write(TextLine("Diesel 1000 l   1450.00 EUR"));
        // The form feed closes page one, so the last line lands on page two and the document has
        // two pages.
        printer.FormFeed();
        printer.Write(TextLine("Total 1450.00 EUR"));

        // Single().Single() demands exactly one document holding exactly one byte array.
        byte[] pdf = printer.GetBinaryPages().Single().Single();

        Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
        var reader = new PdfReader(pdf);
        Assert.Equal(2, reader.NumberOfPages);
        Assert.Contains("Bäckerei Huber", PageText(reader, 1));
        Assert.Contains("Diesel 1000 l   1450.00 EUR", PageText(reader, 1));
        Assert.Contains("Total 1450.00 EUR", PageText(reader, 2));
    }

    [Fact]
    public void DatesAreLeftEmptyOnRequestAndMaxYFollowsTheText()
    {
        var generator = new AndroidPdfGenerator();
        var settings = new PdfPrinterSettings { RemoveCreationAndModDate = true };
        generator.InitializePrinterPage(settings);

        generator.ShowText("Lieferschein", 10, 100, new LinePosition(), new EntryFormat { bold = true });
        // The baseline is one line below the given top; 3 units more leave room for descenders.
        Assert.Equal(100 + settings.LineHeightInPdfUnits + 3, generator.MaxY, 3);
        // Unlike shown text, this DrawLine call must leave MaxY where ShowText put it.
        generator.DrawLine(10, 50, 100, 2);
        Assert.Equal(100 + settings.LineHeightInPdfUnits + 3, generator.MaxY, 3);

        var reader = new PdfReader(generator.GetPdfBinaryPages().Single().Single());
        // With RemoveCreationAndModDate set, both date keys stay in the info dictionary but hold
        // empty values.
        Assert.Equal("", reader.Info["CreationDate"]);
        Assert.Equal("", reader.Info["ModDate"]);
    }
}
