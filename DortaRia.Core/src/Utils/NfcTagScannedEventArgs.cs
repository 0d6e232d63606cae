/*
 * Carries the data from one NFC tag scan: the action, tag id bytes, technology list and NDEF
 * messages, each message held as a list of record strings. GetNfcData picks out the first record
 * of the first message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Core.Utils
{
    public class NfcTagScannedEventArgs : System.EventArgs
    {
        public string NfcAction { get; set; }
        public byte[] TagId { get; set; }
        public string[] TechList { get; set; }
        public List<NdefMessageData> NdefMessages { get; set; }
    }

    public class NdefMessageData
    {
        public List<string> NdefRecords { get; set; } = new List<string>();
    }

    public static class NfcTagScannedEventArgsExtensions
    {
        public static string GetNfcData(this NfcTagScannedEventArgs args)
        {
            // Returns null when the args, messages or records are null or empty.
            return args?.NdefMessages?.FirstOrDefault()?.NdefRecords?.FirstOrDefault();
        }
    }
}
