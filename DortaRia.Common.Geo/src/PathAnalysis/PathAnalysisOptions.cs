namespace DortaRia.Common.Geo.PathAnalysis
{
    /// <summary>
    /// Settings for PathAnalyser; the defaults weight point matching three times as much as path
    /// length.
    /// </summary>
    public class PathAnalysisOptions
    {
        /// <summary>
        /// Indicates the max distance threshold between two nodes that is
        /// permitted for a path not to be considered a new segment.
        /// </summary>
        public double NewPathSegmentKmThreshold = 0.15;

        /// <summary>
        /// Tolerance that two path nodes must be within to be considered matching.
        /// </summary>
        public double PathDeviationThresholdKm = 0.05;

        /// <summary>
        /// Importance weighting for the matching of path length. Coefficiant that acts as a
        /// baseline for normalized importance between PathLengthDecisionWeighting and
        /// PointMatchingDecisionWeighting.  If these two are the same value, then a paths
        /// decision weighting are equal.  Do not set the value to zero, it will fail the input
        /// argument validaiton.
        /// </summary>
        /// <remarks>
        /// The values do not require balancing
        /// </remarks>
        public double PathLengthDecisionWeighting = 0.25;

        /// <summary>
        /// Importance weighting for the matched points between two paths. Coefficiant that
        /// acts as a baseline for normalized importance between PathLengthDecisionWeighting
        /// and PointMatchingDecisionWeighting.  If these two are the same value, then a paths
        /// decision weighting are equal.  Do not set the value to zero, it will fail the input
        /// argument validaiton.
        /// </summary>
        /// <remarks>
        /// The values do not require balancing
        /// </remarks>
        public double PointMatchingDecisionWeighting = 0.75;

        /// <summary>
        /// Indicates whether the analyser will fill in additional 'filler' nodes
        /// to the source path if two nodes are further away from each other than
        /// SourceFillKmThreshold setting.
        /// </summary>
        public bool GenerateSourceFillerNodes = true;

        /// <summary>
        /// Distance in kilometers which must exist between two source nodes to indicate
        /// that 'filler' notes should be added between these two points.
        /// See Also: GenerateSourceFillerNodes
        /// </summary>
        public double SourceFillKmThreshold = 0.025;

        /// <summary>
        /// Required; Analyse throws ArgumentException when this is null.
        /// </summary>
        public IOutlierFilter OutlierFilter;

    }
}
