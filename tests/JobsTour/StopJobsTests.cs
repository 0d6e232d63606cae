/*
 * Drives the tour list and the depot menu on the device: reordering stops by distance, skipping a
 * stop or a loading by swipe, the navigate menu with the default map, with apps chosen by a
 * setting written into the server's base data, and with a navigation app the test registers
 * itself, customer search for a new order and a receipt, and loadings booked from the depot menu.
 * Navigation tests listen to the app's log through LogEvents, registered before the steps and
 * unregistered in finally so later tests do not receive its entries. Most checks poll the screen
 * or the database with Until.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// The stops of tour T-0001 on the device: optimising their order, skipping one by swipe, navigating to one,
/// picking a navigation point, searching a customer for a new order, and the depot menu of
/// Tanker 3 (a sale for a searched or new customer: FreeSaleJobsTests).
/// </summary>
[Collection("PPCC")]
public sealed class StopJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    /// <summary>
    /// Reads the first text of each row of the tour list; Shown is looked up again per row rather
    /// than kept.
    /// </summary>
    private static string[] Stops() => Enumerable.Range(0, Shown<ViewGroup>("tour_list").ChildCount)
        .Select(i => Texts(Shown<ViewGroup>("tour_list").GetChildAt(i)).First()).ToArray();

    private void StartTheTour()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        // Waits until the list is loaded in its planned order, with two stops checked at the head
        // and one at the end.
        Until(() => Stops().Take(2).SequenceEqual(new[] { "Lakeside Farm", "Hilltop Garage" }) && Stops().Last() == "Riverside School", "the tour's stops");
    }

    /// <summary>The events (as "name value…") and traces the app logs.</summary>
    private sealed class LogEvents : ILogger
    {
        /// <summary>
        /// Trace and Event may be called from the app's threads, so every access to this list takes
        /// a lock on it.
        /// </summary>
        public readonly List<string> Events = new();
        public void Identify(string user, Dictionary<string, string> additionalInfos) { }
        public void Trace(string msg, string category = null, Exception ex = null) { lock (Events) Events.Add(msg); }
        public void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null)
        {
            // Joins the event name and its values with spaces. For example, an event named X with
            // one value V is stored as "X V"; with null values only the name is stored.
            lock (Events) Events.Add(string.Join(" ", new[] { evtIdentifier }.Concat(values?.Values ?? Enumerable.Empty<string>())));
        }
        public void Error(Exception ex, Dictionary<string, string> values) { }
        public void ConfigError(string message, string category = null, Exception ex = null) { }
        /// <summary>
        /// Compares whole entries rather than substrings, so each expected text in the tests must
        /// be the complete logged line.
        /// </summary>
        public bool Has(string text) { lock (Events) return Events.Contains(text); }
    }

    [Fact]
    public void Optimising_the_tour_orders_the_stops_nearest_first_and_saves_the_order()
    {
        StartTheTour();
        AppOnDevice.Menu("action_dot");
        AppOnDevice.Menu("tour_menu_optimize");

        // From Lakeside Farm the school (1 km) is nearer than the garage (2.4 km); the stops without coordinates stay.
        Until(() => Stops()[1] == "Riverside School" && Stops().Last() == "Hilltop Garage", "the optimised order");
        // The saved sortierung puts pos 6 between 1 and 2, matching the order shown on screen.
        Assert.Equal("1,6,2", _app.Scalar("SELECT group_concat(pos) FROM (SELECT pos FROM tTourAufbauPart WHERE pos IN (1, 2, 6) ORDER BY sortierung)"));
    }

    [Fact]
    public void A_stop_swiped_aside_is_skipped_after_the_driver_confirms()
    {
        StartTheTour();
        // A swipe with true on row 0 sets the stop aside, and the app asks for a confirmation that
        // Yes answers.
        Assert.True(AppHost.Swipe(Shown<View>("tour_list"), 0, true));
        Shown<View>("btnMessageBox1", "Yes");
        Tap("btnMessageBox1");

        // The enum is compared as integer text, because Scalar returns the column as a string.
        var skipped = ((int)DortaRia.Common.DB.Enums.TourState.JumpOver).ToString();
        Until(() => _app.Scalar("SELECT state FROM tBestellung WHERE id = 1") == skipped, "the farm's order is skipped");

        // Play starts the next stop.
        Tap("btnTourPlay");
        Shown<TextView>("btnOrderPlay");
        Assert.Contains("Hilltop Garage", DeviceProgram.Screen());
    }

    [Fact]
    public void A_loading_swiped_aside_stays_skipped()
    {
        StartTheTour();
        // Per the query below, row 4 of the list is the loading whose tTourAufbauPart row has pos
        // 7.
        Assert.True(AppHost.Swipe(Shown<View>("tour_list"), 4, true));
        Tap("btnMessageBox1");
        Until(() => _app.Scalar("SELECT state FROM tTourAufbauPart WHERE pos = 7") == "5", "the loading is skipped");
        // The list read again keeps it skipped: tapped, it does not start.
        Thread.Sleep(500);
        Row("tour_list", 4);
        Thread.Sleep(1000);
        Assert.Null(DeviceProgram.Find("btnOrderPlay"));
    }

    [Fact]
    public void Navigate_opens_the_map_at_the_first_open_stop()
    {
        var log = new LogEvents();
        Log.RegisterLogger(log);
        try
        {
            StartTheTour();
            AppOnDevice.Menu("action_dot");
            AppOnDevice.Menu("tour_menu_navigate");
            // The coordinates appear twice in the geo URI, once as the position and once as the
            // query.
            Until(() => log.Has("DefaultNavi.OpenGeoUri geo:47.0712,15.4395?q=47.0712,15.4395"), "the map opens at Lakeside Farm");
        }
        finally
        {
            Log.UnregisterLogger(log);
        }
    }

    [Fact]
    public void Navigate_to_a_first_open_stop_without_coordinates_opens_the_map_at_its_customers_address()
    {
        var log = new LogEvents();
        Log.RegisterLogger(log);
        try
        {
            StartTheTour();
            for (var stop = 0; stop < 2; stop++) // Lakeside Farm and Hilltop Garage skipped: North Quarry has no coordinates
            {
                Assert.True(AppHost.Swipe(Shown<View>("tour_list"), stop, true));
                Tap("btnMessageBox1");
                // Orders 1 and 2 are the two stops. Each skip is waited for before the next swipe,
                // so row 0 is the next stop each time.
                Until(() => _app.Scalar($"SELECT state FROM tBestellung WHERE id = {stop + 1}") == ((int)DortaRia.Common.DB.Enums.TourState.JumpOver).ToString(), "the stop is skipped");
            }
            AppOnDevice.Menu("action_dot");
            AppOnDevice.Menu("tour_menu_navigate");
            // With no coordinates, the URI carries 0,0 and the customer's address as the query.
            Until(() => log.Has("DefaultNavi.OpenGeoUri geo:0,0?q=Quarry Road 1, 1040 Northfield"), "the map opens at North Quarry's address");
        }
        finally
        {
            Log.UnregisterLogger(log);
        }
    }

    [Fact]
    public void With_the_Cyradex_app_set_navigate_hands_the_stop_to_it()
    {
        var data = Path.Combine(_app.Server, "data", "Grunddaten_0_1.xml");
        // Appends a tSVZ row with id 177 to the server's base data before the tour starts, so the
        // app picks the navigation app it names.
        File.WriteAllText(data, File.ReadAllText(data).Replace("</Grunddaten>", "<tSVZ><id>177</id><value>3</value></tSVZ></Grunddaten>"));
        var log = new LogEvents();
        var crashes = new List<Exception>();
        // Collects exceptions the Android runtime raises as unhandled, so a crash while connecting
        // to the navigation app fails the Assert.Empty below.
        EventHandler<Android.Runtime.RaiseThrowableEventArgs> crashed = (_, e) => { lock (crashes) crashes.Add(e.Exception); };
        Log.RegisterLogger(log);
        Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += crashed;
        try
        {
            StartTheTour();
            AppOnDevice.Menu("action_dot");
            AppOnDevice.Menu("tour_menu_navigate");
            // Both the hand-over call and the connect trace must be logged before the test goes
            // on.
            Until(() => log.Has("CyradexNavi.NavigateToPoint 47.0712, 15.4395") && log.Has("Called _api.Connect() to establish Cyradex connection"), "the Cyradex app is asked to connect");
            // Locked because the handler may add to the list from another thread.
            lock (crashes) Assert.Empty(crashes);
        }
        finally
        {
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser -= crashed;
            Log.UnregisterLogger(log);
        }
    }

    [Fact]
    public void With_the_GPX_app_set_navigate_hands_it_the_route_file_through_the_file_provider()
    {
        var data = Path.Combine(_app.Server, "data", "Grunddaten_0_1.xml");
        File.WriteAllText(data, File.ReadAllText(data).Replace("</Grunddaten>", "<tSVZ><id>177</id><value>7</value></tSVZ></Grunddaten>"));
        var printed = new StringWriter();
        StartTheTour();
        // Output is redirected only after the tour has started, so printed holds the navigation's
        // output; finally restores Console.Out.
        AppHost.Output = printed;
        try
        {
            AppOnDevice.Menu("action_dot");
            AppOnDevice.Menu("tour_menu_navigate");
            Until(() => { lock (printed) return printed.ToString().Contains("[intent] android.intent.action.VIEW"); }, "the route is handed to the GPX app");
        }
        finally
        {
            AppHost.Output = Console.Out;
        }
        // The route reaches the other app as a content URI under the app's file provider, not as a
        // file path.
        Assert.Contains("[intent] android.intent.action.VIEW content://dortaria.app.fileprovider/", printed.ToString());
    }

    /// <summary>A navigation app that finds two points for every address and remembers where it was sent.</summary>
    private sealed class TwoPointNavi : INavi, INaviFactory
    {
        /// <summary>
        /// Static so the test can read it after the app called the instance; it is reset to null
        /// before use.
        /// </summary>
        public static string NavigatedTo;
        /// <summary>
        /// Returns this same object for every navigation type, so whichever system the app
        /// initialises, it gets this navi.
        /// </summary>
        public INavi CreateInstance(NavigationSystemType type) => this;
        public bool SupportsAddressSearch => true;
        public void NavigateToPoint(string displayName, double latitude, double longitude) => NavigatedTo = $"{displayName} {latitude},{longitude}";
        public void NavigateToAddress(string displayName, int countryCodeInt, string countryCodeString, string city, string postCode, string street) => NavigatedTo = street;
        public void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois) { }
        /// <summary>
        /// Returns two points per address, named after the street with "front" and "yard", so the
        /// selection list has two rows.
        /// </summary>
        public List<GenericNaviPoint> GetNaviPositionsFromAddress(string countryCodeString, string postCode, string street, bool useFuzzySearch, bool returnOnlyOnePoint) => new()
        {
            new GenericNaviPoint { Name = street + " front", Address = street, Latitude = 47.06, Longitude = 15.45 },
            new GenericNaviPoint { Name = street + " yard", Address = street, Latitude = 47.07, Longitude = 15.46 },
        };
        public void Show() { }
        public void ShowMessage(string message) { }
        public void Dispose() { }
    }

    [Fact]
    public void A_customer_searched_for_a_new_order_is_navigated_to_the_point_the_driver_picks()
    {
        StartTheTour();
        Tap("btnTourNew");
        Tap("btnTourNewOrder");
        Type("etSearchName", "River");
        var found = Shown<ListView>("lvLocations");
        Until(() => found.ChildCount == 1 && Texts(found.GetChildAt(0)).Contains("Riverside School"), "the school is found");
        Row("lvLocations", 0);

        TwoPointNavi.NavigatedTo = null;
        // The factory is registered before InitializeNavi, so initialising creates the navi
        // through TwoPointNavi.
        UI.Register<INaviFactory>(new TwoPointNavi());
        Navi.InitializeNavi(NavigationSystemType.Cyradex);
        Tap("btnOrderNavigate");
        var points = Shown<ListView>("lvListSelection");
        Until(() => points.ChildCount == 2, "both navigation points are offered");
        // Row 1 is the "yard" point; NavigateToPoint then stores its name and coordinates in
        // NavigatedTo.
        Row("lvListSelection", 1);
        Until(() => Shown<View>("btnOk").Enabled, "the yard is picked");
        Tap("btnOk");
        Until(() => TwoPointNavi.NavigatedTo == "Bank Lane 2 yard 47.07,15.46", "navigation to the yard");
    }

    [Fact]
    public void The_receipts_customer_button_searches_the_customer()
    {
        _app.WalkToTourList();
        PickFromDrawer("Cash balance");
        AppOnDevice.Menu("action_dot");
        AppOnDevice.Menu("cashBalance_newReceipt");
        Tap("btnReceiptCustomer");
        Type("etSearchName", "Quarry P");
        var found = Shown<ListView>("lvLocations");
        Until(() => found.ChildCount == 1 && Texts(found.GetChildAt(0)).Contains("Quarry Plant Hire"), "the plant hire is found");
        Row("lvLocations", 0);
        // The search returns to the receipt screen, which now shows the picked customer.
        Until(() => DeviceProgram.Find("btnReceiptCustomer") != null && DeviceProgram.Screen().Contains("Quarry Plant Hire"), "the receipt is for the plant hire");
    }

    /// <summary>A loading at Harbour Depot from the depot menu (no planned one) of the products searched, booked.</summary>
    private static void LoadAtTheDepot(params (string product, string quantity)[] lines)
    {
        // Starts on the depot menu, picks the first load location matching "Harb", then adds each
        // product found by its search prefix with its quantity. It plays the order and answers
        // btnMessageBox2.
        Tap("btnDepotNewLoading");
        Type("etSearchName", "Harb");
        Row("lvLocations", 0);
        Tap("btnOrderPlay");
        foreach (var (product, quantity) in lines)
        {
            Tap("Add product");
            Tap("Product search");
            Type("searchfield", product);
            Row("product_list", 0);
            Type("etProductAmount", quantity);
            Tap("btnProductDetailPlay");
        }
        Tap("btnOrderProductPlay");
        Tap("btnMessageBox2");
    }

    [Fact]
    public void A_second_loading_at_the_depot_changes_no_line_of_the_first_and_each_line_is_uploaded_once()
    {
        _app.WalkToLogin(2);
        Login("Anna Berg", "1111");
        LoadAtTheDepot(("Dies", "1200"), ("Heat", "800"));
        LoadAtTheDepot(("AdBl", "6"));
        // Both loadings have id 0: each line keeps its row (pos:artID:loaded), as booked in tLadung.
        const string booked = "1:1:1200,2:2:800,1:3:6";
        // The CAST makes 1200.0 read as 1200, so the text matches booked.
        Until(() => _app.Scalar("SELECT group_concat(pos || ':' || artID || ':' || CAST(mengeIst AS INT)) FROM tTourBeladungPart") == booked, "the loadings' lines as booked");
        PickFromDrawer("Data Transfer");
        Until(() => _app.Uploaded("liveFile").Any(), "the live file is uploaded");
        // Joined in the order the upload holds them, the rows must equal booked, so each line is
        // uploaded once with its booked values.
        Assert.Equal(booked, string.Join(",", _app.Uploaded("liveFile").Single().Tables["tTourBeladungPart"].Rows
            .Cast<System.Data.DataRow>().Select(r => $"{r["pos"]}:{r["artID"]}:{r["mengeIst"]}")));
    }

    [Fact]
    public void The_depot_menu_reaches_new_loading_new_order_and_print()
    {
        // Tanker 3 works from the depot.
        _app.WalkToLogin(2);
        Login("Anna Berg", "1111");
        // A loading at the load location picked (no planned loading) is booked into the stock and ends on the depot menu.
        DeviceProgram.Run(new StringReader("tap btnDepotNewLoading\ntype etSearchName Harb\nrow lvLocations 0\ntap btnOrderPlay\ntap Add product\n"
            + "tap Product search\ntype searchfield Dies\nrow product_list 0\ntype etProductAmount 1000\ntap btnProductDetailPlay\n"), new StringWriter());
        // The loaded line has no price: its sum shows 0.00.
        var lines = Shown<ViewGroup>("orderproductmvxlinlay");
        // Both texts must be on the list at once: the product and its zero sum.
        Until(() => Texts(lines).Contains("Diesel") && Texts(lines).Contains("0.00"), "the loading's line has no price");
        DeviceProgram.Run(new StringReader("tap btnOrderProductPlay\ntap btnMessageBox2\n"), new StringWriter());
        // loadLocID 1 with 1000.0 shows the loading booked at the picked location with the
        // quantity entered.
        Until(() => _app.Scalar("SELECT loadLocID || ' ' || LADUNGMENGE FROM tLadung WHERE deviceID = 103") == "1 1000.0", "the loading is booked");
        Tap("btnDepotNewOrder");
        Type("etSearchName", "Lake");
        var found = Shown<ListView>("lvLocations");
        Until(() => found.ChildCount == 1 && Texts(found.GetChildAt(0)).Contains("Lakeside Farm"), "the farm is found");
        // Back leaves the search so the depot menu's print button can be reached.
        AppHost.Back();
        Tap("btnDepotPrint");
        Shown<View>("printstatus");
    }
}
