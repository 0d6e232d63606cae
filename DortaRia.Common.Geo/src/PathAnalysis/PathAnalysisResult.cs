using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Common.Geo.PathAnalysis
{
    /// <summary>
    /// Output of PathAnalyser.Analyse; fields are left at defaults when the match type is Invalid
    /// after filtering.
    /// </summary>
    public class PathAnalysisResult
    {
        /// <summary>
        /// Percentage value of how certain we are that these paths were traversed 
        /// from point A to point B
        /// </summary>
        /// <remarks>
        /// AVERAGE(EXACT_SEGMENTS_LENGTH_PERCENTAGE, PERCENTAGE_OF_MATCHING_NODES_FROM_SOURCE_AND_ACTUAL * 100%);
        /// </remarks>
        public double MatchCertainty;

        /// <summary>
        /// Path length in kilometers of the source coordinates
        /// </summary>
        public double SourcePathLengthKm;

        /// <summary>
        /// Actual path length in kilometers 
        /// </summary>
        public double ActualPathLengthKm;

        /// <summary>
        /// The type of the match
        /// </summary>
        public PathMatch MatchType;

        /// <summary>
        /// The length percentage difference of path length between path 1 and path 2.
        /// </summary>
        public double LengthMatchPercentage;

        /// <summary>
        /// Share of actual nodes lying within the deviation threshold of a source node, 0 to 100.
        /// </summary>
        public double PathNodesMatchPercentage;
        /// <summary>
        /// Largest nearest-source distance among actual nodes outside the threshold; 0 when all
        /// match.
        /// </summary>
        public double MaxDeviationKm;
        public int FillerNodesCount;

        /// <summary>
        /// List of different path segments
        /// </summary>
        public List<List<PathNode>> DifferentSegments = new List<List<PathNode>>();
        /// <summary>
        /// Actual points dropped by the outlier filter, with their original indices.
        /// </summary>
        public List<PathNode> Outliers = new List<PathNode>();


        /// <summary>
        /// Path length difference, negative value means 'path 2' length is larger than
        /// 'path 1' length, zero or close to zero means path 1 is close to the same
        /// length as 'path 2', a positive values means 'path 2' is shorter than 'path 1'
        /// </summary>
        public double LengthDifferenceKm { get { return SourcePathLengthKm - ActualPathLengthKm; } }
        public bool FillerNodesGenerated { get { return FillerNodesCount > 0; } }
    }
}
