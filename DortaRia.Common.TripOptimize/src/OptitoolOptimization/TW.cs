/*
 * One time window with a begin and an end, which ToJson writes as UTC.
 */
using System;

namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class TW
    {
        public DateTime begin { get; set; }
        public DateTime end { get; set; }
    }
}
