/*
 * Holds a compass sector for a CardinalPoint as a From/To pair of degrees. Center sets the pair
 * from a centre angle and a width, and SetRangeStart and SetRangeEnd pin either end to 0 or 360.
 */
namespace DortaRia.Common.Geo.CardinalDirection
{
    internal class CardinalDirection
    {
        /// <summary>
        /// insane range between 0 and 359 degrees
        /// </summary>
        public double From { get; private set; }

        /// <summary>
        /// insane range between  1 and 360 degrees
        /// </summary>
        public double To { get; private set; }

        public CardinalPoint Direction { get; private set; }

        public CardinalDirection(CardinalPoint direction, double center, double range)
        {
            Direction = direction;
            Center(center, range);
        }

        internal void SetRangeStart()
        {
            From = 0;
        }

        internal void SetRangeEnd()
        {
            To = 360;
        }

        public void Center(double degree, double range)
        {
            var from = degree - range / 2.0;
            var to = degree + range / 2.0;

            if (from < 0)
            {
                // Wraps a start that falls below north: a sector centred on 0 with range 45 gives
                // from -22.5, which is stored as 337.5, so From can exceed To when the sector
                // spans north.
                from = 360 + from % 360; //reverse
            }

            if (to > 360)
            {
                to = to % 360;
            }

            From = from;
            To = to;
        }
    }
}
