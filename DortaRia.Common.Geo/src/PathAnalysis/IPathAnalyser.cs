/*
 * Contract for comparing a list of source MapPoints with a list of actual ones under the given
 * options, producing a PathAnalysisResult.
 */
using System.Collections.Generic;
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo.PathAnalysis
{
    public interface IPathAnalyser
    {
        PathAnalysisResult Analyse(List<MapPoint> sourceCoordinates, List<MapPoint> actualCoordinates, PathAnalysisOptions options);
    }
}
