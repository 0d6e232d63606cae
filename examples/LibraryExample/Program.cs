// Example caller of the library parts the app does not use: route text export (003), the geo service
// clients (011), Squarell FMS parsing (012), structured logging (013) and the LCR meter protocol (021).
// The geo services and the meter are the stand-ins in stubs/; the logs go to a temporary folder.
using System.Buffers.Binary;
using System.Globalization;
using System.Text;
using DortaRia.Common.IxvaVan;
using DortaRia.Common.IxvaVan.Geocoding;
using DortaRia.Common.IxvaVan.Models;
using DortaRia.Common.IxvaVan.Optimize;
using DortaRia.Common.IxvaVan.Routing;
using DortaRia.Common.IxvaVan.SpeedCheck;
using DortaRia.Common.IxvaVan.SpeedCheck.Models;
using DortaRia.Common.Squarell;
using DortaRia.Common.StructuredLogging;
using DortaRia.Mobile.Registers.Shared.IO.Registers.LCR;
using Fahrverkauf.Server.Utils.Route;
using GeoServices;
using LcrMeter;
using Microsoft.ApplicationInsights.Extensibility;
using Point = DortaRia.Common.IxvaVan.Models.Point;

// Every number printed below is formatted with a dot as the decimal separator, whatever the
// machine's culture, so the output looks the same everywhere.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

// --- 003: route text into the export formats -------------------------------------------------
Section("Route text export (003)");
// Four lines, one of which is not a latitude,longitude pair; each export call below gets this same
// raw text, so each one has to deal with that line on its own.
var routeText = "48.2085,16.3721\n48.2047,15.6256\nnot a point\n47.0707,15.4395";
var coords = routeText.ToCoordinates();
Console.WriteLine($"{coords.Count} points read (the bad line is skipped); as database text:");
Console.Write(coords.ToDbString());
Console.WriteLine("Cyradex JSON: " + routeText.ToCyradexJsonString());
Console.WriteLine("GPX track:\n" + routeText.ToGpxTrackString());
Console.WriteLine("GPX route:\n" + routeText.ToGpxRouteString());

// --- 012: Squarell FMS lines into records -----------------------------------------------------
Section("Squarell FMS lines (012)");
var records = new SquarellReader().ReadList(new List<string>
{
    "$FMS1,123456.5,8012.25,4411.1,82.5,1450,37,1,22.5,0,1,1,0.5,76.4,88,1.7,6100,7200,5200,0,15000",
    "$FMS2,TRUCK7,AB-123-C,2024,5,1,10,20,30,0,2",
    "$FMS3,1,3,0,0,1,0,2,0,0,1,0,0,81.5,DRV1,DRV2,123456.5,8012.25",
    "$FMS4,3600,1200,300,1.5,60,0.4,25,30,12,200,400,55.5,700,90",
    "$Version=1.2.3",
    "$GPRMC,not an FMS line",
});
foreach (var record in records)
{
    // The switch picks the record's concrete type and prints a few of its fields. A type with no
    // arm falls to the last arm, which prints just the type name, so a new record type still shows
    // up.
    Console.WriteLine(record switch
    {
        FMS1 f => $"FMS1: odometer {f.OdoMeterKm} km, speed {f.ActualSpeed} km/h, fuel level {f.FuelLevel} %, PTO {f.PTOActive}",
        FMS2 f => $"FMS2: vehicle {f.VehicleRegistrationNr}, date {f.Date:yyyy-MM-dd HH:mm:ss}, local offset {f.LocalHourOffset} h",
        FMS3 f => $"FMS3: driver 1 {f.Driver1ID} {f.TachoWorkStateDriver1}, {f.TachoTimeStateDriver1}, tacho speed {f.TachoVehicleSpeed}",
        FMS4 f => $"FMS4: driving {f.DurationDriving} s, fuel used during PTO {f.FuelUsedDuringPTO} l",
        VersionFMS v => $"Version: DCF {v.DCFVersion}",
        _ => record.GetType().Name,
    });
}
// The 6 is written to match the six sample lines above and must change with them.
Console.WriteLine($"{records.Count} of 6 lines recognised");

// --- 013: structured logs to files and to memory ----------------------------------------------
Section("Structured logging (013)");
// Each run gets a new folder with a random suffix, so logs from earlier runs never mix in; nothing
// deletes the folder.
var logRoot = Directory.CreateTempSubdirectory("library-example-").FullName;
LoggerManager.SetServiceInfo(logRoot, "LibraryExample");
// Each logger has its own using block, so it is disposed before the next one is made and before
// the files are listed at the end of this section.
using (var logger = LoggerManager.GetLogger())
{
    logger.TenantName = "Tenant1";
    logger.SessionID = "Session1";
    logger.Info(typeof(Program), "order {0} saved", 42);
    logger.Warn("stock low");
}
using (var device = LoggerManager.GetDeviceLogger())
{
    device.LogDirectory = logRoot;
    device.LogFileName = "device.log";
    device.Info("held until the device is known");
    // DeviceId is assigned only after the first message has been logged, while the folder and file
    // name were set before that message.
    device.DeviceId = 7;
}
using (var local = LoggerManager.GetLocalLogger())
{
    local.Error(new InvalidOperationException("printer offline", new TimeoutException("no answer")), "printing");
    // GetLogs returns the messages kept in memory as one string, and Trim removes the white space
    // around it so the print stays compact.
    Console.WriteLine("in memory: " + local.GetLogs().Trim());
}
// AllDirectories also lists .log files in subfolders of logRoot. Each file is shown by its path
// relative to logRoot and then line by line.
foreach (var file in Directory.GetFiles(logRoot, "*.log", SearchOption.AllDirectories))
{
    Console.WriteLine($"{Path.GetRelativePath(logRoot, file)}:");
    foreach (var line in File.ReadAllLines(file))
        Console.WriteLine("  " + line);
}

// --- 011: geo service clients against the local stand-in --------------------------------------
Section("Geo services (011) on the stand-in");
// Turns off Application Insights sending for the whole process before any client is made.
TelemetryConfiguration.Active.DisableTelemetry = true;
using (var host = GeoServiceStandIn.Start())
{
    Console.WriteLine("stand-in at " + host.BaseUrl);
    // These addresses are static, so they must be set before the static FindGeocoordinates calls
    // below, and they stay in effect for the rest of the process.
    GoogleGeocode.ServiceAddress = host.GoogleUrl;
    OsmGeocode.ServiceAddress = host.NominatimUrl;
    var id = new ApplicationInsightsIdentifier("LibraryExample", "Example company", "device 7", "library example");
    const string clientId = "YOUR_CLIENT_ID", secret = "YOUR_CLIENT_SECRET";

    using (var geocoder = new GeocodeClient(host.ApiUrl, host.TokenUrl, clientId, secret, id))
    {
        var found = await geocoder.GeocodeAsync("Hauptplatz 1,8010 Graz");
        Console.WriteLine($"geocode 'Hauptplatz 1,8010 Graz': {found.Latitude}, {found.Longitude} ({found.Quality})");
        var address = await geocoder.ReverseGeocodeAsync(48.25, 14.3);
        Console.WriteLine($"reverse geocode 48.25, 14.3: {address.Label} ({address.State})");
    }

    var google = GoogleGeocode.FindGeocoordinates("Hauptplatz 1", "8010", "Graz");
    Console.WriteLine($"Google geocode: {google.Latitude}, {google.Longitude} ({google.Quality})");
    var osm = OsmGeocode.FindGeocoordinates("Marienplatz 1", "99999", "München");
    Console.WriteLine($"Nominatim geocode (street not found, city used): {osm.Latitude}, {osm.Longitude} ({osm.Quality})");

    Point wien = P(48.2085, 16.3721), stPoelten = P(48.2047, 15.6256), linz = P(48.3059, 14.2862),
        salzburg = P(47.8095, 13.0550), graz = P(47.0707, 15.4395);

    using (var routing = new RoutingClient(host.ApiUrl, host.TokenUrl, clientId, secret, id))
    {
        // The fourth argument is the stop between start and destination. The first route of the
        // reply is printed, with its distance divided by 1000 as kilometres and its travel time
        // divided by 60 as minutes.
        var route = (await routing.GetRouteAsync(wien, graz, new RouteCalculationOptions { VehicleType = "car" }, stPoelten)).response.route[0];
        Console.WriteLine($"route Wien - St. Pölten - Graz: {route.summary.distance / 1000.0:0.0} km, {route.summary.travelTime / 60} min, shape {string.Join(" ", route.shape)}");
    }

    using (var optimizer = new OptimizeClient(host.ApiUrl, host.TokenUrl, clientId, secret, id))
    {
        var departure = new DateTime(2024, 5, 6, 8, 0, 0);
        // Start and destination are fixed, and the three stops are passed in any order; results[0]
        // lists them in the order the service chose, each with its estimated arrival time.
        var result = (await optimizer.OptimizeAsync(wien, new List<Point> { salzburg, stPoelten, linz }, graz, new RouteCalculationOptions(), departure)).results[0];
        Console.WriteLine($"waypoint order from Wien to Graz via Salzburg, St. Pölten, Linz ({result.distance / 1000:0.0} km):");
        foreach (var w in result.waypoints)
            Console.WriteLine($"  {w.id,-13} arrives {w.estimatedArrival:HH:mm}");
    }

    using (var speedCheck = new SpeedCheckClient(host.ApiUrl, host.TokenUrl, clientId, secret, id))
    {
        var track = new[] { (47.0707f, 15.4395f), (47.0717f, 15.4405f), (46.90f, 15.50f), (46.80f, 15.55f) }
            .Select(p => new RequestPoint { Latitude = p.Item1, Longitude = p.Item2 }).ToList();
        // The OR-ed flags ask for both the car speed limit and the road name of each point.
        var limits = await speedCheck.GetSpeedLimitsAsync(track, MatchRouteAttributes.CarSpeed | MatchRouteAttributes.RoadName, null);
        Console.WriteLine("speed limits along a track leaving Graz (the last point only gives the heading):");
        foreach (var p in limits)
            Console.WriteLine($"  {p.Latitude}, {p.Longitude}: {p.SpeedLimit} km/h on {p.RoadName}");
    }
}

// --- 021: a delivery on the LCR meter register over its serial device -------------------------
Section("LCR meter register (021) on the stand-in");
const byte node = 1;
var meter = new LcrMeterRegister(node);
var lcr = new LCRProtocol { SendMessageWaitDelay = 0 };
// Opens the protocol on the register object for this node. It must come before any other LCP02
// call and is paired with LCP02Close at the end of the section.
lcr.LCP02Open(meter, node);
Console.WriteLine("are you there: " + lcr.LCP02AreYouThere(node));
// The product name is sent as plain ASCII bytes; the out value of every call here is discarded and
// only the returned result is printed.
Console.WriteLine("set product:   " + lcr.LCP02SetField(node, (LCRField)LcrMeterRegister.ProductName, Encoding.ASCII.GetBytes("DIESEL"), out _));
// Volumes count in tenths of a litre: a preset of 500 stops the delivery at 50 l.
Console.WriteLine("set preset:    " + lcr.LCP02SetField(node, (LCRField)LcrMeterRegister.GrossPreset, BitConverter.GetBytes(500), out _));
Console.WriteLine("run:           " + lcr.LCP02IssueCommand(node, LCRCommand.LCRC_RUN, LCRMode.LCRM_NO_WAIT));
LCRStatus status = default;
Console.Write("gross while delivering:");
// status starts as default, so its DeliveryStatus is 0 and the first test passes. Polling then
// goes on until the gross-preset-stop bit is set, and ends after 100 polls if it never is; each
// pass prints one gross reading.
for (int i = 0; i < 100 && (status.DeliveryStatus & LCRConstants.LCRSc_GROSS_PRESET_STOP) == 0; i++)
{
    lcr.LCP02GetDeliveryStatus(node, out status, out _);
    Console.Write($" {Volume(LcrMeterRegister.GrossVolume)}");
}
Console.WriteLine(" l");
// After the loop, status holds the last reply that was polled, so DeliveryCode comes from that
// reply.
Console.WriteLine($"stopped at the preset (delivery code {status.DeliveryCode}): gross {Volume(LcrMeterRegister.GrossVolume)} l, net {Volume(LcrMeterRegister.NetVolume)} l");
Console.WriteLine("end delivery:  " + lcr.LCP02IssueCommand(node, LCRCommand.LCRC_END_DELIVERY, LCRMode.LCRM_NO_WAIT));
Console.WriteLine("print ticket:  " + lcr.LCP02IssueCommand(node, LCRCommand.LCRC_PRINT, LCRMode.LCRM_NO_WAIT));
// Printed is read straight from the register object, not through the protocol.
Console.WriteLine("the meter printed: " + string.Join(" / ", meter.Printed));
lcr.LCP02Close();

Console.WriteLine();
Console.WriteLine("logs left in " + logRoot);

// Reads a 4-byte field and turns its big-endian raw count of tenths into litres; for example, a
// raw 500 gives 50.0. As a local function it uses lcr and node from the top-level code and can be
// called above its declaration.
double Volume(byte field)
{
    var data = new byte[4];
    lcr.LCP02GetField(node, (LCRField)field, ref data, out _);
    return LCRHelper.CalculateDecimalValue(BinaryPrimitives.ReadInt32BigEndian(data), DecimalPlace.LCRL_TENTHS);
}

// Point holds floats, so the double degrees are narrowed and keep about seven significant digits.
static Point P(double lat, double lon) => new Point { latitude = (float)lat, longitude = (float)lon };

// Prints a blank line and then the title between = signs, which separates the sections of the
// output.
static void Section(string title) => Console.WriteLine($"\n=== {title} ===");
