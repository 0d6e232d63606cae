/*
 * Hours-of-service options for the route. Every field is nullable, so unset ones are left out of
 * the serialized request.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkHoSOptions
    {
        public bool? Enabled { get; set; }
        public double? RemainingDriveTimeUntilBreak { get; set; }
        public double? RemainingDriveTime { get; set; }
        public double? RemainingOnDutyTime { get; set; }
        public int? HoSRuleType { get; set; }
        public double? RemainingCycleDutyTime { get; set; }
    }
}
