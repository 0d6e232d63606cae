/*
 * Eight compass points, four cardinal and four intercardinal, used by CardinalRanges.
 */
namespace DortaRia.Common.Geo.CardinalDirection
{
    public enum CardinalPoint
    {
        N, E, W, S, NE, NW, SE, SW
    }
}
