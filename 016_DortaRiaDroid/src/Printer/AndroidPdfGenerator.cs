namespace DortaRia.Droid.Printer
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using DortaRia.Core.Print.Printer;
    using DortaRia.Printer;

    public class AndroidPdfGenerator : SharedPdfGenerator, IPdfGenerator
    {

        protected override PdfName CreationDate => PdfName.CREATIONDATE;
        protected override PdfName ModDate => PdfName.MODDATE;

        public void SetWhiteFillColor()
        {
            PdfContentByte.SetColorFill(Color.WHITE);
        }

        public void SetBlackFillColor()
        {
            PdfContentByte.SetColorFill(Color.BLACK);
        }
    }
}
