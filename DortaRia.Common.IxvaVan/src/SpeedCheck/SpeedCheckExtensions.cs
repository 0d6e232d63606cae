/*
 * Picks the speed limit for a road link, preferring truck-specific entries that match the weight
 * and time of day, and otherwise falling back to the link's general limits. IsTimeBetween handles
 * windows that wrap past midnight.
 */
using System;
using System.Linq;
using DortaRia.Common.IxvaVan.SpeedCheck.Models;

namespace DortaRia.Common.IxvaVan.SpeedCheck
{
    public static class SpeedCheckExtensions
    {
        public static int? GetSpeedLimit(this RoadLink roadLink, bool from, float? truckWeight, DateTime? localDateTime)
        {
            if (roadLink.TruckSpeedLimits != null && roadLink.TruckSpeedLimits.Any())
            {
                // The bounds are strict, and a missing bound is open. A 7.5 weight does not match
                // MinWeight 7.5.
                var filteredSpeedLimits = (truckWeight.HasValue ? roadLink.TruckSpeedLimits.Where(d => (d.MinWeight.GetValueOrDefault(int.MinValue) < truckWeight.Value && d.MaxWeight.GetValueOrDefault(int.MaxValue) > truckWeight.Value)) : roadLink.TruckSpeedLimits);
                // With a time given, entries without a full window always pass. Without a time,
                // only entries with no window at all remain.
                filteredSpeedLimits = (localDateTime.HasValue ? filteredSpeedLimits.Where(d => (d.From.HasValue && d.To.HasValue ? (localDateTime.Value.TimeOfDay.IsTimeBetween(d.From.Value, d.To.Value)) : true)) : filteredSpeedLimits.Where(d => !d.From.HasValue && !d.To.HasValue));
                // When several entries match, the one with the highest sequence number wins.
                var speedLimitData = filteredSpeedLimits.OrderBy(d => d.SequenceNumber).LastOrDefault();
                if (speedLimitData != null)
                    return (from ? speedLimitData.SpeedLimitFrom : speedLimitData.SpeedLimitTo);
            }
            // Reached when there are no truck entries or none survive filtering.
            return (from ? roadLink.SpeedLimitFrom : roadLink.SpeedLimitTo);
        }

        public static bool IsTimeBetween(this TimeSpan time, TimeSpan from, TimeSpan to)
        {
            // Both ends are inclusive. When from is later than to, the window wraps midnight:
            // 22:00 to 06:00 includes 23:00 but not 12:00.
            if (from <= to)
            {
                if (time >= from && time <= to)
                    return true;
            }
            else
            {
                if (time >= from || time <= to)
                    return true;
            }

            return false;
        }
    }
}
