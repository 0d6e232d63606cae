/*
 * One stop in the request route, with up to three time windows and break and static flags.
 * WaitTime is not nullable, so it is always serialized, as 0 when unset.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkRequestStop
    {
        public AlkLocation Location { get; set; }
        public AlkTimeWindow SecondTimeWindow { get; set; }
        public AlkTimeWindow BlockTimeWindow { get; set; }
        public bool? IsBreak { get; set; }
        public bool? IsStatic { get; set; }
        public AlkTimeWindow TimeWindow { get; set; }
        public int WaitTime { get; set; }
    }
}
