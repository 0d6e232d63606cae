/*
 * Checks the geo library: distances, bearings, the midpoint and the bounding box, mapping headings
 * to compass sectors, GPX export, and the PathAnalyser that compares a driven path with a planned
 * one. The path tests share Planned, a straight line of about 1 km north from 48.0, 11.0. The
 * driven paths are built from Straight. Options supplies the DistanceOutlierFilter, without which
 * the analyser rejects its options.
 */
using DortaRia.Common.Geo;
using DortaRia.Common.Geo.CardinalDirection;
using DortaRia.Common.Geo.Classes;
using DortaRia.Common.Geo.PathAnalysis;
using DortaRia.Common.Geo.PathAnalysis.OutlierFilters;
using Xunit;

namespace DortaRia.Tests.Libs;

/// <summary>Part 008: geo maths, compass sectors, route export and path analysis.</summary>
public class GeoTests
{
    [Fact]
    public void Distances_bearings_midpoint_and_bounding_box()
    {
        // Munich to Berlin on the 6378 km sphere.
        var exact = Distance.GetDistanceKmExact(48.1374, 11.5755, 52.5200, 13.4050);
        // Munich to Berlin is about 504 km. The simple formula must agree within 2 km, and a point
        // measured to itself gives about zero.
        Assert.InRange(exact, 504, 505);
        Assert.InRange(Distance.GetDistanceKmSimple(48.1374, 11.5755, 52.5200, 13.4050), exact - 2, exact + 2);
        Assert.InRange(Distance.GetDistanceKmExact(48.1374, 11.5755, 48.1374, 11.5755), 0, 0.001);

        // Bearings run clockwise from north over 0 to 360, so due west is 270.
        // CalculateAngleBetween gives the same direction as a signed value, -90.
        Assert.Equal(0, Bearing.CalculateBearing(48, 11, 49, 11), 6);
        Assert.Equal(90, Bearing.CalculateBearing(0, 10, 0, 11), 6);
        Assert.Equal(270, Bearing.CalculateBearing(0, 11, 0, 10), 6);
        Assert.Equal(-90, Bearing.CalculateAngleBetween(0, 11, 0, 10), 6);

        // On the equator the midpoint of longitudes 0 and 90 lies at longitude 45.
        Distance.MidPoint(0, 0, 0, 90, out var midLat, out var midLon);
        Assert.Equal(0, midLat, 6);
        Assert.Equal(45, midLon, 6);

        // On the 6378 km sphere one degree is 2π × 6378 / 360 ≈ 111.3 km. So 1000 m is about
        // 0.008983 degrees, and the box reaches from latitude -0.008983 to longitude 10.008983.
        var box = new MapPoint(0, 10).GetBoundingBox(1000);
        Assert.Equal(-0.008983, box.MinPoint.Latitude, 5);
        Assert.Equal(10.008983, box.MaxPoint.Longitude, 5);
    }

    [Fact]
    public void Headings_fall_into_eight_compass_sectors()
    {
        // Headings fall into eight sectors: 350 and 360 both land in N, and the boundary 22.5
        // already belongs to NE. Values below 0 or above 360 throw.
        Assert.Equal(CardinalPoint.N, 0d.ToCardinalMark());
        Assert.Equal(CardinalPoint.N, 350d.ToCardinalMark());
        Assert.Equal(CardinalPoint.N, 360d.ToCardinalMark());
        Assert.Equal(CardinalPoint.NE, 22.5.ToCardinalMark());
        Assert.Equal(CardinalPoint.E, 100d.ToCardinalMark());
        Assert.Equal(CardinalPoint.SW, 225d.ToCardinalMark());
        Assert.Throws<ArgumentOutOfRangeException>(() => (-1d).ToCardinalMark());
        Assert.Throws<ArgumentOutOfRangeException>(() => 360.5.ToCardinalMark());
    }

    [Fact]
    public void Route_points_export_as_gpx_track()
    {
        var gpx = new[] { new MapPoint(48.1, 11.5), new MapPoint(48.2, 11.6) }.ToGpxTrackString();
        Assert.Contains("<trkpt lat=\"48.1\" lon=\"11.5\"/>", gpx);
        // The track must end by closing the segment, the track and the gpx element.
        Assert.EndsWith("</trkseg></trk></gpx>", gpx);
        Assert.Equal(2, "48.1,11.5\n48.2,11.6".ToCoordinates().Count);
    }

    // A northbound line of about 1 km near Munich, points every 100 m.
    private static List<MapPoint> Straight() =>
        Enumerable.Range(0, 11).Select(i => new MapPoint(48.0 + i * 0.0009, 11.0)).ToList();

    /// <summary>
    /// The plan holds only its two end points, 0.009 degrees or about 1 km apart. The analyser
    /// therefore generates filler nodes along it, as the first path test asserts.
    /// </summary>
    private static readonly List<MapPoint> Planned = new() { new MapPoint(48.0, 11.0), new MapPoint(48.009, 11.0) };

    /// <summary>
    /// Each call returns fresh options, so a test that changes the weightings leaves the others
    /// untouched.
    /// </summary>
    private static PathAnalysisOptions Options() => new() { OutlierFilter = new DistanceOutlierFilter() };

    [Fact]
    public void Driven_path_along_the_plan_is_a_near_perfect_match()
    {
        // Eleven points spaced 0.0009 degrees (about 100 m) apart lie on the planned line. So
        // every node matches, no segment differs, there is no outlier, and the driven length
        // equals the planned length to three decimals.
        var result = new PathAnalyser().Analyse(Planned, Straight(), Options());

        Assert.Equal(PathMatch.NearPerfect, result.MatchType);
        Assert.True(result.MatchCertainty > 99.9);
        Assert.Equal(100, result.PathNodesMatchPercentage, 6);
        Assert.True(result.FillerNodesGenerated);
        Assert.Empty(result.DifferentSegments);
        Assert.Empty(result.Outliers);
        Assert.Equal(result.SourcePathLengthKm, result.ActualPathLengthKm, 3);
    }

    [Fact]
    public void Detour_is_reported_as_one_different_segment()
    {
        // North 200 m, 340 m east, north 600 m, back west, north to the end.
        var detour = new List<MapPoint>();
        // Indexes 0 to 2 lie on the plan, and 3 to 5 head east. Indexes 6 to 11 run north 0.0045
        // degrees east of it, and 12 to 14 come back west, with 14 on the plan again. 15 and 16 go
        // on to the end. So the different segment runs from index 3 to index 13. The largest
        // offset, 0.0045 degrees of longitude at 48 degrees north, is about 0.335 km.
        detour.AddRange(new[] { 0.0, 0.0009, 0.0018 }.Select(d => new MapPoint(48.0 + d, 11.0)));
        detour.AddRange(new[] { 0.0015, 0.003, 0.0045 }.Select(d => new MapPoint(48.0018, 11.0 + d)));
        detour.AddRange(new[] { 0.0027, 0.0036, 0.0045, 0.0054, 0.0063, 0.0072 }.Select(d => new MapPoint(48.0 + d, 11.0045)));
        detour.AddRange(new[] { 0.003, 0.0015, 0.0 }.Select(d => new MapPoint(48.0072, 11.0 + d)));
        detour.AddRange(new[] { 0.0081, 0.009 }.Select(d => new MapPoint(48.0 + d, 11.0)));

        var result = new PathAnalyser().Analyse(Planned, detour, Options());

        Assert.Single(result.DifferentSegments);
        Assert.Equal(3, result.DifferentSegments[0].First().OriginalIndex);
        Assert.Equal(13, result.DifferentSegments[0].Last().OriginalIndex);
        Assert.InRange(result.MaxDeviationKm, 0.33, 0.34);
        // The detour makes the driven path longer than the plan. The length match therefore falls
        // to between 60 and 80 percent, and the grade lies from Different up to, but not
        // including, Invalid.
        Assert.InRange(result.LengthMatchPercentage, 60, 80);
        Assert.True(result.MatchType >= PathMatch.Different && result.MatchType < PathMatch.Invalid);
    }

    [Fact]
    public void Outliers_are_dropped_before_matching()
    {
        var driven = Straight();
        // At 48 degrees north, 0.01 degrees of longitude is about 0.745 km.
        driven[5] = new MapPoint(48.0045, 11.01); // a GPS jump 740 m east

        var result = new PathAnalyser().Analyse(Planned, driven, Options());
        // The jumped point is the only outlier, reported by its original index 5. Once it is
        // dropped the path still matches near perfectly.
        Assert.Equal(5, Assert.Single(result.Outliers).OriginalIndex);
        Assert.Equal(PathMatch.NearPerfect, result.MatchType);

        var bearing = new BearingOutlierFilter();
        var before = new[] { new MapPoint(48.0, 11.0), new MapPoint(48.0009, 11.0) };
        var after = new[] { new MapPoint(48.0027, 11.0), new MapPoint(48.0036, 11.0) };
        // Between points heading north, the bearing filter flags a point 0.002 degrees east of the
        // line but not a point on it. The distance filter throws when it gets no neighbours on
        // either side.
        Assert.True(bearing.QualifiesAsOutlier(new MapPoint(48.0018, 11.002), before, after));
        Assert.False(bearing.QualifiesAsOutlier(new MapPoint(48.0018, 11.0), before, after));
        Assert.Throws<ArgumentException>(() => new DistanceOutlierFilter().QualifiesAsOutlier(before[0], new MapPoint[0], new MapPoint[0]));
    }

    [Fact]
    public void Bearing_filter_flags_a_point_off_to_the_other_side_of_north()
    {
        // Approach heads north-east, the skip north-west: a turn of about 90 degrees.
        var before = new[] { new MapPoint(48.0, 11.0) };
        var after = new[] { new MapPoint(48.0018, 10.9973) };
        // The leg before the point and the leg after it have bearings on either side of north, and
        // the point must still count as an outlier.
        Assert.True(new BearingOutlierFilter().QualifiesAsOutlier(new MapPoint(48.0009, 11.00135), before, after));
    }

    [Fact]
    public void Analysis_rejects_bad_input_and_grades_certainty()
    {
        var analyser = new PathAnalyser();
        // The bare options lack the outlier filter that Options sets and are rejected. So are
        // options with both decision weightings at zero, and an empty planned or driven path.
        Assert.Throws<ArgumentException>(() => analyser.Analyse(Planned, Straight(), new PathAnalysisOptions()));
        var noWeights = Options();
        noWeights.PathLengthDecisionWeighting = 0;
        noWeights.PointMatchingDecisionWeighting = 0;
        Assert.Throws<ArgumentException>(() => analyser.Analyse(Planned, Straight(), noWeights));
        Assert.Throws<ArgumentException>(() => analyser.Analyse(new List<MapPoint>(), Straight(), Options()));
        Assert.Throws<ArgumentException>(() => analyser.Analyse(Planned, new List<MapPoint>(), Options()));

        // The expected 82.5 equals 0.25 × (100 − 10) + 0.75 × 80.
        Assert.Equal(82.5, analyser.ComputeMatchCertainty(10, 80, 0.25, 0.75), 6);
        // Certainty is graded as follows: 95 is NearPerfect, 94.9 is VerySimiliar, 50 is
        // Different, 19.9 is ExtremelyDifferent, and values above 100 or below 0 are Invalid.
        Assert.Equal(PathMatch.NearPerfect, analyser.ComputeMatchType(95));
        Assert.Equal(PathMatch.VerySimiliar, analyser.ComputeMatchType(94.9));
        Assert.Equal(PathMatch.Different, analyser.ComputeMatchType(50));
        Assert.Equal(PathMatch.ExtremelyDifferent, analyser.ComputeMatchType(19.9));
        Assert.Equal(PathMatch.Invalid, analyser.ComputeMatchType(100.1));
        Assert.Equal(PathMatch.Invalid, analyser.ComputeMatchType(-1));
    }
}
