/*
 * Turns NFC intents into NfcTagScanned events. StartScanningInForeground routes NDEF tags with a
 * text/plain MIME type to the given activity as a new intent. ReadNfcData takes such an intent,
 * pulls the tag and its NDEF messages out of the extras and decodes the text records. It then
 * raises the event with the action, tag id, tech list and decoded texts. StopScanningInForeground
 * removes the dispatch registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Nfc;
using Android.OS;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Utils;
using static DortaRia.Core.UI;

namespace DortaRia.Droid.Utils.NfcScanning
{
    public class AndroidNfcScanner : IAndroidNfcScanner
    {
        public event EventHandler<NfcTagScannedEventArgs> NfcTagScanned;

        /// <summary>
        /// Check if user tags with an Nfc smart-chip, so we know how to handle it.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool IsNfcScannedAction(string action)
        {
            if (string.IsNullOrEmpty(action))
                return false;

            // Only the NDEF-discovered action matches; tech- and tag-discovered actions return
            // false.
            return action switch
            {
                NfcAdapter.ActionNdefDiscovered => true,
                _ => false,
            };
        }

        /// <summary>
        /// nfcData must be an Intent carrying a Tag extra; otherwise a trace is written and no
        /// event is raised. Any exception during decoding is logged and also prevents the event.
        /// </summary>
        public void ReadNfcData(object nfcData, string nfcAction)
        {
            try
            {
                var intent = nfcData as Intent;

                if (intent?.GetParcelableExtra(NfcAdapter.ExtraTag) is not Tag tag)
                {
                    Log.Trace(nameof(AndroidNfcScanner), $"{nameof(ReadNfcData)}: NFC tag not found");
                    return;
                }

                var supportedTechs = tag.GetTechList();
                var rawMessages = intent.GetParcelableArrayExtra(NfcAdapter.ExtraNdefMessages);
                var msgs = new List<NdefMessageData>();

                // ReSharper disable once ConditionIsAlwaysTrueOrFalseAccordingToNullableAPIContract
                // Resharper does not know that `rawMessages` can indeed be null.
                if (rawMessages != null)
                {
                    // Each NDEF message yields one NdefMessageData, even if none of its records is
                    // text.
                    var messages = rawMessages.Select(rawData => rawData as NdefMessage).ToList();

                    foreach (var ndefMessage in messages)
                    {
                        var ndefMessageData = new NdefMessageData();

                        foreach (var record in ndefMessage.GetRecords())
                        {
                            // Only well-known records of the Text type are decoded; URI, MIME and
                            // other records are skipped.
                            if ((record.Tnf == NdefType.WellKnown && NdefRecord.RtdText.SequenceEqual(record.GetTypeInfo())))
                            {
                                // Under the NDEF Text record layout, the first payload byte is a
                                // status byte. Bit 7 selects UTF-8 (0) or UTF-16 (1), and the low
                                // six bits give the language code length.
                                byte[] payload = record.GetPayload();
                                int encodeBit = (payload[0] & 128);
                                Encoding enc = null;

                                if (encodeBit == 0)
                                    enc = Encoding.UTF8;
                                else if (encodeBit == 128)
                                    enc = Encoding.BigEndianUnicode;

                                // Skips the status byte plus the language code. Example: payload
                                // 02 'e' 'n' 'H' 'i' gives encodeBit 0 and langBit 3, and the
                                // remaining bytes decode as UTF-8 "Hi".
                                int langBit = (payload[0] & 63) + 1;

                                byte[] textPayload = payload.Skip(langBit).Take(payload.Length - langBit).ToArray();
                                // UTF-16 text may start with a byte order mark. FF FE switches to
                                // little-endian decoding and FE FF keeps big-endian; either mark
                                // is stripped so it does not appear in the text.
                                if (encodeBit == 128 && textPayload.Length >= 2)
                                {
                                    if (textPayload[0] == 0xFF && textPayload[1] == 0xFE)
                                    {
                                        enc = Encoding.Unicode;
                                        textPayload = textPayload.Skip(2).ToArray();
                                    }
                                    else if (textPayload[0] == 0xFE && textPayload[1] == 0xFF)
                                        textPayload = textPayload.Skip(2).ToArray();
                                }
                                // encodeBit can only be 0 or 128, so enc is set by this point.
                                string text = enc?.GetString(textPayload);

                                ndefMessageData.NdefRecords.Add(text);
                            }
                        }
                        msgs.Add(ndefMessageData);
                    }
                }

                #region  Logging
                Log.Trace(nameof(AndroidNfcScanner), $"{nameof(ReadNfcData)}: Nfc={nfcAction}");
                #endregion

                // Copying the delegate first means that a handler removed on another thread
                // between the check and the call cannot lead to a null invocation.
                var handler = NfcTagScanned;
                if (handler != null)
                {
                    var eventArgs = new NfcTagScannedEventArgs
                    {
                        NfcAction = nfcAction,
                        TagId = tag.GetId(),
                        NdefMessages = msgs,
                        TechList = supportedTechs
                    };
                    handler(this, eventArgs);
                    Log.Trace(nameof(AndroidNfcScanner), "***************** NfcTagScanned event triggered.");
                }
                else
                {
                    Log.Trace(nameof(AndroidNfcScanner), "***************** NfcTagScanned event NOT triggered (NfcTagScanned was null).");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Does nothing on a device without an NFC adapter.
        /// </summary>
        public void StartScanningInForeground(Activity activity)
        {
            var adapter = NfcAdapter.GetDefaultAdapter(activity);

            if (adapter == null)
                return;

            //set the intent
            var intent = new Intent(activity, activity.Class);
            // SingleTop makes the dispatched intent go to the running activity instance instead of
            // starting a new one.
            intent.AddFlags(ActivityFlags.SingleTop);

            //enable foreground detection
            var pendingIntent = PendingIntent.GetActivity(activity, 0, intent,
                Build.VERSION.SdkInt >= BuildVersionCodes.M ? PendingIntentFlags.Mutable | PendingIntentFlags.UpdateCurrent : PendingIntentFlags.UpdateCurrent);
            // Only NDEF messages with a text/plain MIME record are dispatched to this activity;
            // the null tech list adds no tech-based matching.
            var filter = new IntentFilter(NfcAdapter.ActionNdefDiscovered);
            filter.AddDataType("text/plain");
            adapter.EnableForegroundDispatch(activity, pendingIntent, new[] { filter }, null);
        }

        /// <summary>
        /// Reverses StartScanningInForeground for the same activity; without an NFC adapter it does
        /// nothing.
        /// </summary>
        public void StopScanningInForeground(Activity activity)
        {
            var adapter = NfcAdapter.GetDefaultAdapter(activity);
            adapter?.DisableForegroundDispatch(activity);
        }
    }
}
