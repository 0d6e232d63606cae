/*
 * Holds a sale's stored receipt signature and turns its bytes into Base32 text; ReceiptSigner
 * reads the one row for a sale id from the receipt-signature table, or returns null when there is
 * none.
 */
using System.Data;
using System.Text;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.Work
{
    /// <summary>The signature the signing service gave a sale's receipt (tReceiptSignature).</summary>
    public class ReceiptSignature
    {
        public int SaleId { get; set; }
        public string CashBoxId { get; set; }
        public string CashBoxName { get; set; }
        public string ReceiptNumber { get; set; }
        public DateTime ReceiptDate { get; set; }
        public byte[] Signature { get; set; }

        /// <summary>The signature in Base32 (RFC 4648), with or without the '=' padding.</summary>
        public string GetSignatureBase32String(bool withPadding)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            var text = new StringBuilder();
            // buffer collects bits not yet written and bits counts them; older bits shift out of
            // the int, but only the low 12 bits or fewer are ever read.
            int buffer = 0, bits = 0;
            // A null signature gives an empty string, which also needs no padding.
            foreach (var b in Signature ?? Array.Empty<byte>())
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    // Takes the top five pending bits: the byte 0xFF gives (255 >> 3) & 31 = 31,
                    // the character '7', leaving 3 bits.
                    text.Append(alphabet[(buffer >> (bits - 5)) & 31]);
                    bits -= 5;
                }
            }
            // Leftover bits are filled with zeros on the right: those 3 bits of 0xFF become (255
            // << 2) & 31 = 28, the character '4'.
            if (bits > 0)
                text.Append(alphabet[(buffer << (5 - bits)) & 31]);
            // Pads to a multiple of 8 characters, so 0xFF becomes "74======".
            if (withPadding)
                while (text.Length % 8 != 0)
                    text.Append('=');
            return text.ToString();
        }
    }

    public static class ReceiptSigner
    {
        /// <summary>The stored signature of the sale, null when the sale was not signed.</summary>
        public static ReceiptSignature LoadReceiptSignature(int saleId, IDbConnection connection)
        {
            using (var select = new SQLSelect(connection))
            {
                select.SELECT(tReceiptSignature.cashBoxId, tReceiptSignature.cashBoxName, tReceiptSignature.receiptNumber,
                    tReceiptSignature.receiptDate, tReceiptSignature.signature);
                // Only the row of this sale is selected, and only its first row is read.
                select.WHERE().EQUAL(tReceiptSignature.saleId, saleId);
                using (var reader = select.Do())
                {
                    // No row means the sale has no signature.
                    if (!reader.Read())
                        return null;
                    // Missing columns read as null strings and bytes and DateTime.MinValue as the
                    // date.
                    return new ReceiptSignature
                    {
                        SaleId = saleId,
                        CashBoxId = reader.GetString(tReceiptSignature.cashBoxId, null),
                        CashBoxName = reader.GetString(tReceiptSignature.cashBoxName, null),
                        ReceiptNumber = reader.GetString(tReceiptSignature.receiptNumber, null),
                        ReceiptDate = reader.GetDateTime(tReceiptSignature.receiptDate, DateTime.MinValue),
                        Signature = reader.GetByteArray(tReceiptSignature.signature, null),
                    };
                }
            }
        }
    }
}
