/*
 * Maps a compass bearing in degrees to one of the CardinalPoint values. A list of ranges is built
 * once, on the first call, and kept in a static field. Each call then checks the bearing and picks
 * the first range whose From is at or below it and whose To is above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Common.Geo.CardinalDirection
{
    public static class CardinalRanges
    {
        private static List<CardinalDirection> _directions;
        
        public static CardinalPoint ToCardinalMark(this double degree)
        {
            // The list is built lazily on the first call and reused by every later call.
            if (_directions == null)
            {
                _directions = InitDirections();
            }
            
            // The negated form makes NaN fail the check too, so NaN also throws.
            if (!(degree >= 0 && degree <= 360))
            {
                throw new ArgumentOutOfRangeException(nameof(degree), "Degree value must be greater than or equal to 0 and less than or equal to 360.");
            }

            // Turns 360 into 0, so a full turn matches the same range as 0.
            degree %= 360;
            
            return _directions.FirstOrDefault(p => degree >= p.From && degree < p.To).Direction;
        }

        private static List<CardinalDirection> InitDirections()
        {
            var directions = new[] { CardinalPoint.N, CardinalPoint.NE, CardinalPoint.E, CardinalPoint.SE, CardinalPoint.S, CardinalPoint.SW, CardinalPoint.W, CardinalPoint.NW };
            var cardinalDirections = new List<CardinalDirection>();
            // Integer division: 360 / 8 gives 45 degrees per point, so NE starts at 45, E at 90
            // and NW at 315.
            var degree = 360 / directions.Length;
            
            for (int i = 0; i < directions.Length; i++)
            {
                cardinalDirections.Add(new CardinalDirection(directions[i], degree * i, degree));
            }
            
            // A second north entry is appended after NW.
            cardinalDirections.Add(new CardinalDirection(CardinalPoint.N, 0d, degree));
            
            cardinalDirections.First().SetRangeStart();
            cardinalDirections.Last().SetRangeEnd();
            
            return cardinalDirections;
        }
    }
}
