/*
 * One stop in the reply, carrying its original position, its ETA and distance strings, whether its
 * time window was met, and its slack time.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkResponseStop
    {
        public AlkLocation Location { get; set; }

        public int OriginalPosition { get; set; }

        public string ETA { get; set; }

        public string Distance { get; set; }

        public bool TimeWindowMet { get; set; }

        public int SlackTime { get; set; }
    }
}
