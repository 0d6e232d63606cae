/*
 * Sorts measuring-system order data received for a tour into groups. LoadMSBestellDetails first
 * takes out entries with MSMenge 0, unless the settings enforce receipt, and entries with ArtIDVon
 * > 0 into Spuelungen, unless those are ignored. It then collects entries with Eintrag 0 into
 * UnplannedOrders. When not loading, it adds the others to the tour's BestellInfo and may link a
 * removed zero-quantity entry to them as their NullBeleg.
 */
using System.Collections.Generic;

using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Utils;
using DortaRia.Core.Tour;
using DortaRia.Core.Work;
using DortaRia.Common.DB.Dispo;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Core.Utils.PPCC;

namespace DortaRia.Core.Messsystem
{
    public class FVMesssystem
    {
        private ITourManager _tm;
        public List<TourMSData> UnplannedOrders { get; private set; }

        public List<TourMSData> Spuelungen { get; private set; }

        public bool IgnoreMsSpuelungen { get; set; }

        public FVMesssystem(ITourManager tm, bool ignoreMsSpuelungen)
        {
            _tm = tm;
            IgnoreMsSpuelungen = ignoreMsSpuelungen;
        }

        /// <summary>
        /// Removes entries with MSMenge 0 from the caller's list and returns them keyed by Eintrag;
        /// only the first per Eintrag is taken, and later duplicates stay in the list.
        /// </summary>
        private Dictionary<int, TourMSData> SelectNullBelege(ref List<TourMSData> receivedOrders)
        {
            Dictionary<int, TourMSData> nullValues = new Dictionary<int, TourMSData>();

            IWorkContext context = UI.Resolve<IWorkContext>();
            // With EnforceReceive set, nothing is taken out and the list stays unchanged.
            if (context.DB.svz.EnforceRegister.HasFlag(EnforceRegister.EnforceReceive))
            {
                return nullValues;
            }
            List<int> remove = new List<int>();
            for (int i = 0; i < receivedOrders.Count; i++)
            {
                TourMSData tmsData = receivedOrders[i];
                if (tmsData.MSMenge == 0 && !nullValues.ContainsKey(tmsData.Eintrag))
                {
                    nullValues.Add(tmsData.Eintrag, tmsData);
                    remove.Add(i);
                }
            }
            // Indexes are removed from highest to lowest so removals don't shift positions still
            // pending; removing index 1 before index 3 would drop the item originally at 4.
            for (int i = remove.Count - 1; i >= 0; i--)
            {
                receivedOrders.RemoveAt(remove[i]);
            }

            return nullValues;
        }

        /// <summary>
        /// Moves entries with ArtIDVon &gt; 0 out of the list and returns null, not an empty list,
        /// when there are none, so Spuelungen may be null.
        /// </summary>
        private List<TourMSData> SelectSpuelung(ref List<TourMSData> receivedOrders)
        {
            List<TourMSData> spuelungen = new List<TourMSData>();
            List<int> remove = new List<int>();
            for (int i = 0; i < receivedOrders.Count; i++)
            {
                TourMSData tmsData = receivedOrders[i];
                if (tmsData.ArtIDVon > 0)
                {
                    spuelungen.Add(tmsData);
                    remove.Add(i);
                }
            }
            
            for (int i = remove.Count - 1; i >= 0; i--)
            {
                receivedOrders.RemoveAt(remove[i]);
            }

            return spuelungen.Count > 0 ? spuelungen : null;
        }

        internal void LoadMSBestellDetails(List<TourMSData> receivedOrders, bool isLoading = false)
        {
            // get bestellinfo
            Log.Trace($"{nameof(LoadMSBestellDetails)} started - with {receivedOrders.Count} {nameof(receivedOrders)}", LogCategory.Register);

            // Zero-quantity and ArtIDVon entries are removed before the loop, so they are never
            // treated as planned or unplanned orders.
            Dictionary<int, TourMSData> nullValues = SelectNullBelege(ref receivedOrders);
            if (IgnoreMsSpuelungen)
            {
                Spuelungen = new List<TourMSData>();
            }
            else
            {
                Spuelungen = SelectSpuelung(ref receivedOrders);
            }

            // sortiere ausplanmäßig aus den MousData ...
            foreach (TourMSData tmsData in receivedOrders)
            {
                if (tmsData.Eintrag == 0)
                {
                    Log.Trace($"{nameof(LoadMSBestellDetails)} unplanned order found", LogCategory.Register);
                    // UnplannedOrders is created lazily and not cleared here, so repeated calls
                    // keep appending.
                    if (UnplannedOrders == null)
                    {
                        UnplannedOrders = new List<TourMSData>();
                    }
                    UnplannedOrders.Add(tmsData);
                }
                else
                {
                    // When isLoading is true, planned entries are neither added nor linked; only
                    // unplanned ones are collected.
                    if (!isLoading)
                    {
                        Log.Trace($"{nameof(LoadMSBestellDetails)} planned order found - adding to {tmsData.Eintrag}", LogCategory.Register);
                        // The lookup runs before AddMSData, so the NullBeleg link is made only
                        // when nothing was found for this Eintrag before this entry was added.
                        var msTemp = _tm.Bestellung.BestellInfo.GetTourMSData(tmsData.Eintrag, 0);
                        _tm.Bestellung.BestellInfo.AddMSData(tmsData);
                        if (msTemp == null || msTemp.Count == 0)
                        {
                            if (nullValues.ContainsKey(tmsData.Eintrag))
                            {
                                tmsData.NullBeleg = nullValues[tmsData.Eintrag];
                            }
                        }
                    }
                }
            }
        }
    }
}
