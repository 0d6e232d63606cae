/*
 * Compares a source coordinate list with an actual one and scores how alike they are. Analyse
 * validates the options, turns the source into PathNodes (optionally with interpolated filler
 * nodes), and strips outliers from the actual list with the supplied filter. It then finds actual
 * nodes with no source node within the deviation threshold, groups those nodes into segments, and
 * blends a length comparison with the node match rate into a certainty, which it maps onto a
 * PathMatch band. OriginalIndex links every node back to a position in the input lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo.PathAnalysis
{
    public class PathAnalyser : IPathAnalyser
    {
        public PathAnalysisResult Analyse(List<MapPoint> sourceCoordinates, List<MapPoint> actualCoordinates, PathAnalysisOptions options)
        {

            #region INPUT ARGUMENTS VALIDATION
            if (options.OutlierFilter == null)
            {
                throw new ArgumentException("Provided options must have am attached outlier filter!");
            }

            // Only both weights being near zero is rejected; a single zero weight is allowed and
            // simply gives that criterion no influence.
            if (Math.Abs(options.PathLengthDecisionWeighting) < double.Epsilon &&
                Math.Abs(options.PointMatchingDecisionWeighting) < double.Epsilon)
            {
                throw new ArgumentException("The importance weighting coeffieciants cannot be 0.");
            }

            if (sourceCoordinates.Count == 0)
            {
                throw new ArgumentException("Source coordinates must have values.");
            }

            if (actualCoordinates.Count == 0)
            {
                throw new ArgumentException("Actual coordinates must have values.");
            }
            #endregion

            

            var result = new PathAnalysisResult();

            List<PathNode> sourcePath = null;

            if (options.GenerateSourceFillerNodes)
            {
                sourcePath = CreateFilledPathFromCoordinates(sourceCoordinates, options.SourceFillKmThreshold,
                                                             out result.SourcePathLengthKm);
                // Fillers are the only nodes added beyond the input coordinates, so the count
                // difference is their number.
                result.FillerNodesCount = sourcePath.Count - sourceCoordinates.Count;
            }
            else
            {
                sourcePath = CreatePathFromCoordinates(sourceCoordinates, out result.SourcePathLengthKm);
            }

            List<PathNode> outliers = null;
            var actualPath = FilterOutliersAndCreatePath(actualCoordinates, options.OutlierFilter, out outliers);
            result.Outliers = outliers;
            // The actual length is measured over the filtered path, so outliers do not add to it,
            // while the source length comes from the raw coordinate legs.
            result.ActualPathLengthKm = CalculatePathLengthKm(actualPath);

            // An empty filtered path ends the analysis as Invalid; the result keeps its lengths
            // and outliers but gets no certainty.
            if (actualPath.Count == 0)
            {
                //filter generates an empty path
                result.MatchType = PathMatch.Invalid;
                return result;
            }

            var unmatchedNodes = FindMatchableNodes(
                options.PathDeviationThresholdKm,
                sourcePath,
                actualPath,
                out result.PathNodesMatchPercentage,
                out result.MaxDeviationKm);

            result.DifferentSegments = BuildUnmatchedSegments(unmatchedNodes, options.NewPathSegmentKmThreshold);
            result.LengthMatchPercentage = LengthMatchPercentageDifference(result.SourcePathLengthKm,
                                                                           result.ActualPathLengthKm);

            result.MatchCertainty = ComputeMatchCertainty(
                result.LengthMatchPercentage,
                result.PathNodesMatchPercentage,
                options.PathLengthDecisionWeighting,
                options.PointMatchingDecisionWeighting);

            result.MatchType = ComputeMatchType(result.MatchCertainty);

            return result;
        }

        /// <summary>
        /// Each actual node adds 100/actualPath.Count percent when some source node lies within the
        /// threshold: with 4 actual nodes of which 3 match, the similarity is 75. Unmatched nodes
        /// are returned in actual-path order, and maxDeviationKm is the largest nearest-source
        /// distance among them. actualPath must not be empty.
        /// </summary>
        public List<PathNode> FindMatchableNodes(double deviationThresholdKm, List<PathNode> sourcePath,
                                                 List<PathNode> actualPath,
                                                 out double nodeSimilarityPercent, out double maxDeviationKm)
        {
            var nodePutativeDiffAmountPercent = 1d/actualPath.Count*100d;
            nodeSimilarityPercent = 0;
            maxDeviationKm = 0;

            //find node matches in both paths within the given threshold
            var unmatched = new List<PathNode>();
            for (int i = 0; i < actualPath.Count; i++)
            {
                var curNode = actualPath[i];

                var notFound = true;
                var lowestDist = double.MaxValue;
                for (int j = 0; j < sourcePath.Count; j++)
                {
                    var tmpNode = sourcePath[j];
                    var dist = DortaRia.Common.Geo.Distance.GetDistanceKmExact(curNode.Latitude, curNode.Longitude,
                                                                    tmpNode.Latitude, tmpNode.Longitude);
                    if (dist < lowestDist)
                    {
                        lowestDist = dist;
                    }

                    // The scan stops at the first source node within the threshold, not the
                    // nearest one. lowestDist is therefore a true minimum only for nodes that end
                    // up unmatched, which is the only case where it is used.
                    if (dist > deviationThresholdKm) continue;

                    notFound = false;
                    break;
                }

                if (!notFound)
                {
                    nodeSimilarityPercent += nodePutativeDiffAmountPercent;
                }
                else
                {
                    unmatched.Add(curNode);
                    if (maxDeviationKm < lowestDist)
                    {
                        maxDeviationKm = lowestDist;
                    }
                }
            }

            return unmatched;
        }

        /// <summary>
        /// Splits unmatched nodes into runs, starting a new run whenever a node's OriginalIndex is
        /// not one more than the previous node's or the two are farther apart than the threshold.
        /// Indices 3, 4, 5, 9, 10 that all lie within the threshold give [3,4,5] and [9,10]. An
        /// empty input returns no segments.
        /// </summary>
        public List<List<PathNode>> BuildUnmatchedSegments(List<PathNode> nodes, double segmentDiffKmThreshold)
        {
            var result = new List<List<PathNode>>();

            if (nodes.Count == 0)
            {
                return result;
            }

            result.Add(new List<PathNode>());

            for (int i = 0; i < nodes.Count - 1; i++)
            {
                var curNode = nodes[i];
                var sucNode = nodes[i + 1];

                result[result.Count - 1].Add(curNode);

                var distKm = DortaRia.Common.Geo.Distance.GetDistanceKmExact(curNode.Latitude, curNode.Longitude,
                                                                  sucNode.Latitude, sucNode.Longitude);

                // Filtered actual nodes keep their input index, so a removed outlier or a matched
                // node between two unmatched ones also breaks the run.
                if (sucNode.OriginalIndex != curNode.OriginalIndex + 1 || distKm > segmentDiffKmThreshold)
                {
                    result.Add(new List<PathNode>());
                }
            }

            // The loop adds nodes only up to the second-to-last one, so the final node is appended
            // here to the current run.
            result[result.Count - 1].Add(nodes[nodes.Count - 1]);

            return result;
        }

        /// <summary>
        /// Normalises the two weights so they sum to 1, then blends 100 minus the length difference
        /// with the node similarity. With the defaults 0.25 and 0.75, a 10 percent length
        /// difference and an 80 percent node match give 90*0.25 + 80*0.75 = 82.5. A length
        /// difference above 100 percent makes the length term negative.
        /// </summary>
        public double ComputeMatchCertainty(double lengthDiffPercentage, double pathNodeSimilarityPercentage,
                                            double lengthImportanceWeighting, double nodeSimilarityImportanceWeighting)
        {
            //initial distribution of weights
            var generalDecisionWeightings = lengthImportanceWeighting + nodeSimilarityImportanceWeighting;

            //normalize on 1
            var lenghtNormalizedImportanceWeight = lengthImportanceWeighting / generalDecisionWeightings;
            var nodeSimilarityNormalizedImportance = nodeSimilarityImportanceWeighting / generalDecisionWeightings;

            var weightedLengthPercentage = (100 - lengthDiffPercentage) * lenghtNormalizedImportanceWeight;
            var weightedNodeSimilarity = pathNodeSimilarityPercentage * nodeSimilarityNormalizedImportance;

            return weightedLengthPercentage + weightedNodeSimilarity;
        }

        /// <summary>
        /// Returns the absolute length difference as a percentage of the source length: a 10 km
        /// source and a 12 km actual path give 20. A zero source length with a nonzero actual
        /// length yields positive infinity under IEEE division.
        /// </summary>
        public double LengthMatchPercentageDifference(double sourceLength, double actualLength)
        {
            var diff = Math.Abs(sourceLength - actualLength);

            if (Math.Abs(diff) < double.Epsilon)
            {
                //sames length, 100% same
                return 0;
            }

            return (diff / sourceLength) * 100;
        }

        /// <summary>
        /// Maps certainty onto bands, each with an inclusive lower bound: 95 and up is NearPerfect,
        /// 85 VerySimiliar, 70 Similar, 50 Different, 20 VeryDifferent, and below 20
        /// ExtremelyDifferent. Values outside 0..100 are Invalid.
        /// </summary>
        public PathMatch ComputeMatchType(double matchCertainty)
        {
            if (matchCertainty > 100 ||
                matchCertainty < 0)
            {
                return PathMatch.Invalid;
            }

            if (matchCertainty >= 95)
            {
                return PathMatch.NearPerfect;
            }

            if (matchCertainty >= 85)
            {
                return PathMatch.VerySimiliar;
            }

            if (matchCertainty >= 70)
            {
                return PathMatch.Similar;
            }

            if (matchCertainty >= 50)
            {
                return PathMatch.Different;
            }

            if (matchCertainty >= 20)
            {
                return PathMatch.VeryDifferent;
            }

            if (matchCertainty < 20)
            {
                return PathMatch.ExtremelyDifferent;
            }

            // Reached only for NaN, since every comparison above is false for it.
            return PathMatch.Invalid;
        }

        /// <summary>
        /// Builds nodes from the coordinates, inserts fillers on each leg longer than the
        /// threshold, and sums exact leg lengths into pathLength. Fillers lie on the leg itself, so
        /// they do not change pathLength. coordinates must not be empty; a single coordinate gives
        /// one node and a length of 0.
        /// </summary>
        public List<PathNode> CreateFilledPathFromCoordinates(List<MapPoint> coordinates, double nodeDistanceFillThreshold, out double pathLength)
        {
            MapPoint p1 = null;
            MapPoint p2 = null;
            pathLength = 0;

            var additionalNodesOffset = 0;

            var thisStep = 0;

            var nodes = new List<PathNode>();
            for (int i = 0; i < coordinates.Count - 1; i++)
            {
                p1 = coordinates[i];
                p2 = coordinates[i + 1];
                var distanceKm = DortaRia.Common.Geo.Distance.GetDistanceKmExact(p1.Latitude, p1.Longitude, p2.Latitude, p2.Longitude);
                // The index is shifted by the fillers inserted so far, so original points after a
                // filled leg get an OriginalIndex above their list position.
                thisStep = (i + additionalNodesOffset);

                nodes.Add(new PathNode(thisStep, p1.Latitude, p1.Longitude));

                if (distanceKm > nodeDistanceFillThreshold)
                {
                    //segment needs to be filled through filler nodes
                    var fillerNodes = GenerateFillerNodes(p1, p2, nodeDistanceFillThreshold, thisStep);
                    nodes.AddRange(fillerNodes);
                    additionalNodesOffset += fillerNodes.Count;
                }

                pathLength += distanceKm;
            }
            var last = coordinates[coordinates.Count - 1];

            nodes.Add(new PathNode(coordinates.Count - 1, last.Latitude, last.Longitude));
            return nodes;
        }

        public List<PathNode> CreatePathFromCoordinates(List<MapPoint> coordinates, out double pathLength)
        {
            MapPoint p1 = null;
            MapPoint p2 = null;
            pathLength = 0;

            var nodes = new List<PathNode>();

            for (int i = 0; i < coordinates.Count - 1; i++)
            {
                p1 = coordinates[i];
                p2 = coordinates[i + 1];

                nodes.Add(new PathNode(i, p1.Latitude, p1.Longitude));

                var distanceKm = DortaRia.Common.Geo.Distance.GetDistanceKmExact(p1.Latitude, p1.Longitude, p2.Latitude, p2.Longitude);
                pathLength += distanceKm;
            }

            var last = coordinates[coordinates.Count - 1];
            nodes.Add(new PathNode(coordinates.Count - 1, last.Latitude, last.Longitude));
            return nodes;
        }

        /// <summary>
        /// Inserts floor(distance / threshold) - 1 nodes at even fractions of the leg,
        /// interpolating latitude and longitude linearly. A 0.11 km leg with a threshold of 0.025
        /// gives floor(4.4) = 4, so three fillers at 1/4, 1/2 and 3/4; a leg shorter than twice the
        /// threshold gets none. Every filler takes OriginalIndex baseIndex + 1.
        /// </summary>
        public List<PathNode> GenerateFillerNodes(MapPoint c1, MapPoint c2, double nodeDistanceFillThreshold, int baseIndex)
        {
            var nodesToInsert = (int)Math.Floor(DortaRia.Common.Geo.Distance.GetDistanceKmExact(c1.Latitude, c1.Longitude, c2.Latitude,
                                                                             c2.Longitude) / nodeDistanceFillThreshold);
            var nodes = new List<PathNode>();
            for (int i = 1; i < nodesToInsert; i++)
            {
                var f = ((double)i / (double)nodesToInsert);
                var fillerLatitude = c1.Latitude + (c2.Latitude - c1.Latitude) * f;
                var fillerLongitutde = c1.Longitude + (c2.Longitude - c1.Longitude) * f;
                
                nodes.Add(new PathNode(baseIndex + 1, fillerLatitude, fillerLongitutde));
            }
            return nodes;
        }

        /// <summary>
        /// Sums exact distances between consecutive nodes; an empty or single-node path gives 0.
        /// </summary>
        public double CalculatePathLengthKm(List<PathNode> path)
        {
            double lat1;
            double lat2;
            double lon1;
            double lon2;

            var dist = 0d;

            for (int i = 0; i < path.Count - 1; i++)
            {
                lat1 = path[i].Latitude;
                lon1 = path[i].Longitude;
                lat2 = path[i + 1].Latitude;
                lon2 = path[i + 1].Longitude;

                dist += DortaRia.Common.Geo.Distance.GetDistanceKmExact(lat1, lon1, lat2, lon2);
            }

            return dist;

        }

        #region OUTLIER FILTERING

        /// <summary>
        /// Judges each actual coordinate against up to two neighbours on each side, taken from the
        /// unfiltered input, so a rejected point still serves as a neighbour for later ones. Kept
        /// nodes go to the returned path and flagged ones to outliers, both with OriginalIndex set
        /// to the input position.
        /// </summary>
        public List<PathNode> FilterOutliersAndCreatePath(List<MapPoint> actualCoordinates, IOutlierFilter filter, out List<PathNode> outliers)
        {
            var nodesBefore = new List<MapPoint>();
            MapPoint curNode = null;
            var afterNodes = new List<MapPoint>();

            outliers = new List<PathNode>();
            var filteredActualPath = new List<PathNode>();

            for (int i = 0; i < actualCoordinates.Count; i++)
            {
                nodesBefore.Clear();
                afterNodes.Clear();

                if (i - 2 >= 0)
                {
                    nodesBefore.Add(actualCoordinates[i - 2]);
                }

                if (i - 1 >= 0)
                {
                    nodesBefore.Add(actualCoordinates[i - 1]);
                }

                curNode = actualCoordinates[i];

                if (i + 1 < actualCoordinates.Count)
                {
                    afterNodes.Add(actualCoordinates[i + 1]);
                }

                if (i + 2 < actualCoordinates.Count)
                {
                    afterNodes.Add(actualCoordinates[i + 2]);
                }

                // The first and last coordinates lack one side of the window and are kept without
                // consulting the filter; the second and second-to-last coordinates get a one-node
                // window on that side.
                if (afterNodes.Count == 0 || nodesBefore.Count == 0)
                {
                    //not enough nodes to compare any meaningful outliers.  use current node.
                    filteredActualPath.Add(new PathNode(i, curNode.Latitude, curNode.Longitude));
                    continue;
                }

                //parameters are within restrictions of filter
                bool quals;
                // The lists are reused across iterations, so ToArray hands the filter a snapshot.
                // When the filter returns false, the coordinate is dropped from both the kept path
                // and the outliers.
                if (filter.TryQualifyAsOutlier(curNode, nodesBefore.ToArray(), afterNodes.ToArray(), out quals))
                {
                    if (quals)
                    {
                        outliers.Add(new PathNode(i, curNode.Latitude, curNode.Longitude));
                    }
                    else
                    {
                        filteredActualPath.Add(new PathNode(i, curNode.Latitude, curNode.Longitude));    
                    }
                }
                
            }
            return filteredActualPath;
        }

        #endregion
    }
}
