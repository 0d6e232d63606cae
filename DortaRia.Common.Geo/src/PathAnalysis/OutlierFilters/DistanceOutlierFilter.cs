/*
 * Judges a single point against its immediate neighbours on a path by great-circle distance in km,
 * reading the tolerance field on every call so it can be changed between calls. QualifiesAsOutlier
 * delegates to TryQualifyAsOutlier and turns its false result into an ArgumentException.
 * Neighbours beyond the nearest one on each side are ignored.
 */
using System;
using System.Linq;
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo.PathAnalysis.OutlierFilters
{
    /// <summary>
    /// Marks a point lying at least the tolerance away from each adjacent neighbour; at an end,
    /// only the one neighbour is checked.
    /// </summary>
    public class DistanceOutlierFilter : IOutlierFilter
    {
        /// <summary>
        /// Compared with &gt;=, so a point exactly 0.3 km away still counts as far.
        /// </summary>
        public double DistanceToleranceKm = 0.3;
        public bool QualifiesAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter)
        {
            bool result = false;
            // TryQualifyAsOutlier returns false only when both neighbour arrays are empty, so only
            // that case throws.
            if (!TryQualifyAsOutlier(coord, nodesBefore, nodesAfter, out result))
            {
                throw new ArgumentException("Could not evalaute the outlier. Bad arguments");
            }
            return result;
        }

        public bool TryQualifyAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter,
                                        out bool isOutlier)
        {
            // Set before any return so the out value is defined even when the method fails.
            isOutlier = false;
            MapPoint nearestBefore = null;
            MapPoint nearestAfter = null;

            if (nodesBefore.Length >= 1)
            {
                // Only the nearest neighbour on each side is used: the last before and the first
                // after.
                nearestBefore = nodesBefore.Last();
            }

            if (nodesAfter.Length >= 1)
            {
                nearestAfter = nodesAfter.First();
            }

            if (nearestBefore != null && nearestAfter != null)
            {
                //have both nodes to analyse from the path
                var distBefore = DortaRia.Common.Geo.Distance.GetDistanceKmExact(coord.Latitude, coord.Longitude, nearestBefore.Latitude, nearestBefore.Longitude);
                var distAfter = DortaRia.Common.Geo.Distance.GetDistanceKmExact(coord.Latitude, coord.Longitude, nearestAfter.Latitude, nearestAfter.Longitude);

                // Both distances must reach the tolerance; e.g. 0.5 km from the previous point but
                // 0.1 km from the next is kept, since one close neighbour suggests a real move.
                isOutlier = distBefore >= DistanceToleranceKm &&
                            distAfter >= DistanceToleranceKm;

            }
            else if (nearestBefore != null && nearestAfter == null)
            {
                //we're analysing the last node
                var distBefore = DortaRia.Common.Geo.Distance.GetDistanceKmExact(coord.Latitude, coord.Longitude, nearestBefore.Latitude, nearestBefore.Longitude);

                isOutlier = distBefore >= DistanceToleranceKm;
            }
            else if (nearestBefore == null && nearestAfter != null)
            {
                // First point of a path, with no earlier neighbour, is judged by the next point
                // alone.
                var distAfter = DortaRia.Common.Geo.Distance.GetDistanceKmExact(coord.Latitude, coord.Longitude, nearestAfter.Latitude, nearestAfter.Longitude);
                isOutlier = distAfter >= DistanceToleranceKm;
            }
            else return false;
            // Reached only when at least one neighbour distance was compared.
            return true;
        }

        public override string ToString()
        {
            return string.Format("DistanceOutlierFilter using a tolerance of {0} km", DistanceToleranceKm);
        }
    }
}
