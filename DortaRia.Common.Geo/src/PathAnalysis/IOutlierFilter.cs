/*
 * Contract for judging whether a MapPoint is an outlier, given the points before and after it; the
 * Try form passes its verdict out through isOutlier.
 */
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo.PathAnalysis
{
    public interface IOutlierFilter
    {
        bool QualifiesAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter);

        bool TryQualifyAsOutlier(MapPoint coord, MapPoint[] nodesBefore, MapPoint[] nodesAfter, out bool isOutlier);
    }
}
