/*
 * Flags a point as an outlier when the direction from its preceding points to it differs too much
 * from the direction from those same points onward to the following points. The class implements
 * IOutlierFilter, and QualifiesAsOutlier wraps TryQualifyAsOutlier, turning a false result into an
 * ArgumentException.
 */
using System;
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo.PathAnalysis.OutlierFilters
{
    public class BearingOutlierFilter : IOutlierFilter
    {
        /// <summary>
        /// Inclusive threshold in degrees: a folded difference of exactly 45 counts as an outlier.
        /// </summary>
        public double BearingToleranceDegrees = 45;
     
        public override string ToString()
        {
            return string.Format("BearingOutlierFilter using a tolerance of {0} degrees", BearingToleranceDegrees);
        }

        public bool TryQualifyAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter, out bool isOutlier)
        {
            isOutlier = false;

            // With no neighbours on one side, the point is reported as not an outlier, yet the
            // call still counts as successful.
            if (nodesAfter.Length == 0 ||
                nodesBefore.Length == 0)
            {
                //not enough parameters to make a proper estimation
                return true;
            }

            var bearingDifferenceBefore = 0d;
            var bearingDifferenceAfter = 0d;

            foreach (var nodeBefore in nodesBefore)
            {
                bearingDifferenceBefore += DortaRia.Common.Geo.Bearing.CalculateAngleBetween(nodeBefore.Latitude, nodeBefore.Longitude, coord.Latitude, coord.Longitude);
                foreach (var nodeAfter in nodesAfter)
                {
                    bearingDifferenceAfter += DortaRia.Common.Geo.Bearing.CalculateAngleBetween(nodeBefore.Latitude, nodeBefore.Longitude, nodeAfter.Latitude, nodeAfter.Longitude);
                }
            }

            bearingDifferenceBefore /= nodesBefore.Length;
            // The after average spans every before/after pair, hence the division by the product
            // of both counts.
            bearingDifferenceAfter /= (nodesBefore.Length*nodesAfter.Length);

            var bearingDiff = Math.Abs(bearingDifferenceAfter - bearingDifferenceBefore);
            // Folds the difference onto 0..180, so 350 becomes 10. For example, a point due east
            // of its predecessor (90) while the next points lie due north of that predecessor (0)
            // differs by 90 and is flagged.
            if (bearingDiff > 180) bearingDiff = 360 - bearingDiff;

            isOutlier = bearingDiff >= BearingToleranceDegrees;
            return true;
        }

        public bool QualifiesAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter)
        {
            bool result = false;
            if (!TryQualifyAsOutlier(coord, nodesBefore, nodesAfter, out result))
            {
                throw new ArgumentException("Could not evalaute the outlier. Bad arguments");
            }

            return result;
        }

        
    }
}
