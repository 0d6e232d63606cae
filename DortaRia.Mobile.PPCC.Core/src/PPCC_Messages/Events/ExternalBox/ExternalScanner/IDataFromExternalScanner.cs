/*
 * Wraps scanner input as raw bytes. It offers a check for whether a format is supported and a
 * conversion into that format, which can take a start index and an optional count.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox.ExternalScanner
{
    public interface IDataFromExternalScanner : IFormattable
    {
        byte[] RawData { get; set; }

        bool CanConvertToFormat(string format);

        string ConvertToFormat(string format, IFormatProvider formatProvider = null, int startIndex = 0, int? count = null);
    }
}
