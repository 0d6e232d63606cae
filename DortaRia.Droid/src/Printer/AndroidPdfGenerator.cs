/*
 * Lets the shared PDF generator run on Android by choosing the iText name constants for the
 * creation and modification date entries and adding fill color setters.
 */
namespace DortaRia.Droid.Printer
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using DortaRia.Core.Print.Printer;
    using DortaRia.Printer;

    public class AndroidPdfGenerator : SharedPdfGenerator, IPdfGenerator
    {

        protected override PdfName CreationDate => PdfName.Creationdate;
        protected override PdfName ModDate => PdfName.Moddate;

        public void SetWhiteFillColor()
        {
            // Both setters change only the fill color of the base class's PdfContentByte, which
            // later fills use until it is set again.
            PdfContentByte.SetColorFill(BaseColor.White);
        }

        public void SetBlackFillColor()
        {
            PdfContentByte.SetColorFill(BaseColor.Black);
        }
    }
}
