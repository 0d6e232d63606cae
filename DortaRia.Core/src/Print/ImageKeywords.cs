/*
 * Defines three image keys as constants; ReceiptSignature equals HashKeywords.ReceiptSignature's
 * value.
 */
namespace DortaRia.Core.Print
{
    public class ImageKeywords
    {
        public const string Sign1 = "sign1";
        public const string Sign2 = "sign2";
        public const string ReceiptSignature = "ReceiptSignature";
    }
}
