/*
 * Per-feature properties: start and end, time windows, nullable arrival and departure times, and a
 * sequence number stored as a string.
 */
using System;

namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class Properties
    {
        public string start { get; set; }
        public TW[] TW { get; set; }
        public string end { get; set; }
        public DateTime? arrival { get; set; }
        public DateTime? departure { get; set; }
        public string seqNo { get; set; }
    }
}
