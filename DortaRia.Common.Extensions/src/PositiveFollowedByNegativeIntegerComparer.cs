/*
 * Sorts non-negative integers ascending, followed by negatives descending; for example, 0, 3, 7,
 * -1, -5.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Common.Extensions
{
    public class PositiveFollowedByNegativeIntegerComparer : IComparer<Int32>
    {
        public int Compare(int x, int y)
        {
            if (x < 0 && y < 0)
            {
                // Swapped arguments reverse the order among negatives, so -1 precedes -5.
                return y.CompareTo(x);
            }
            else if (x >= 0 && y < 0)
            {
                return -1;
            }
            else if (x < 0 && y >= 0)
            {
                return 1;
            }
            else
            {
                return x.CompareTo(y);
            }
        }
    }
}
