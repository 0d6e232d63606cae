/*
 * Gives each distinct customer or location id in a sequence its own color from a fixed palette of
 * five. Two typed overloads pass an id getter and a color setter to the generic method. That
 * method remembers the color of each id it has seen, so repeated entries get the same color.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Localize;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.Utils
{
    public static class CustomerColors
    {
        public static readonly Color[] DefaultColors = new Color[] { Color.Blue, Color.Green, Color.DarkRed, Color.DarkCyan, Color.Violet };
        public static readonly Color ClosedColor = Color.LightGray;

        public static void AssignColors(IEnumerable<TourPosition> tourPositions)
        {
            AssignColors(tourPositions,
                tp => tp.LocationNumber,
                (tp, color) => tp.Color = color);
        }

        public static void AssignColors(IEnumerable<SearchLocation> locations)
        {
            AssignColors(locations,
                l => l.Number,
                (l, color) => l.Color = color);
        }

        /// <summary>
        /// Colors follow the order in which ids first appear: the 1st id gets Blue, the 5th gets
        /// Violet, and the 6th wraps back to Blue because 5 % 5 is 0. The id map is rebuilt on
        /// every call, so colors are not stable across calls. A null id throws from the dictionary.
        /// </summary>
        public static void AssignColors<T>(IEnumerable<T> customers, Func<T, string> getId, Action<T, Color> assignColor)
        {
            var customerColorsDict = new Dictionary<string, Color>();
            var customerColorsCounter = 0;

            foreach (var customer in customers)
            {
                var id = getId.Invoke(customer);

                if (!customerColorsDict.TryGetValue(id, out var color))
                {
                    color = DefaultColors[customerColorsCounter % DefaultColors.Length];
                    customerColorsDict.Add(id, color);
                    // Counts only new ids, so duplicates do not advance the palette.
                    customerColorsCounter++;
                }

                assignColor.Invoke(customer, color);
            }
        }
    }
}
