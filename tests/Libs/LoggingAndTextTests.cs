/*
 * Exercises two logging paths and one text resource class. The first is the static Log facade,
 * which fans each call out to registered ILogger sinks. The second is LoggerManager's structured
 * loggers, which write pipe-separated lines to files or to memory. The third is the TextMsgNg
 * string properties. Each test instance registers its own Sink in the constructor; Dispose
 * unregisters it and deletes the test's temp folder, so every test starts with that one sink and
 * an empty directory. Log and LoggerManager keep process-wide state, so the class joins a
 * collection that runs without parallelization, keeping one test's sink from seeing another test's
 * calls.
 */
using System.Globalization;
using System.Reflection;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.StructuredLogging;
using Dortaria.TextMessage;
using Xunit;

namespace DortaRia.Tests.Libs;

/// <summary>
/// The collection name must match the Collection attribute on the test class exactly; otherwise the
/// class lands in its own collection and may run in parallel with others.
/// </summary>
[CollectionDefinition("Libs logging", DisableParallelization = true)]
public class LibsLoggingCollection { }

/// <summary>Parts 010 and 013 (process-wide logging state, so not run in parallel) and 022.</summary>
[Collection("Libs logging")]
public class LoggingAndTextTests : IDisposable
{
    /// <summary>
    /// Sink turns what the Log facade hands each ILogger method into plain strings. Trace, Event
    /// and ConfigError append prefixed lines to Lines in call order, while Error and Identify
    /// overwrite their fields with the latest call.
    /// </summary>
    private sealed class Sink : ILogger
    {
        public readonly List<string> Lines = new();
        public Exception LastError;
        public Dictionary<string, string> LastValues;
        public string User;
        public void Identify(string user, Dictionary<string, string> additionalInfos) => User = user;
        public void Trace(string msg, string category = null, Exception ex = null) => Lines.Add($"trace:{category}:{msg}");
        /// <summary>
        /// Values are joined as key=value pairs separated by commas. A null dictionary gives an
        /// empty tail, so Event("Ping") records "event:Ping:".
        /// </summary>
        public void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null) =>
            Lines.Add($"event:{evtIdentifier}:{string.Join(",", values?.Select(v => v.Key + "=" + v.Value) ?? [])}");
        public void Error(Exception ex, Dictionary<string, string> values) { LastError = ex; LastValues = values; }
        public void ConfigError(string message, string category = null, Exception ex = null) => Lines.Add("config:" + message);
    }

    private readonly Sink _sink = new();
    /// <summary>
    /// Each test instance gets its own new temp subdirectory, created by this field initializer
    /// before the constructor body runs.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("structlog-").FullName;

    public LoggingAndTextTests() => Log.RegisterLogger(_sink);

    /// <summary>
    /// Unregistering undoes the constructor, so later tests no longer reach this sink. Recursive
    /// delete removes any log files the test wrote.
    /// </summary>
    public void Dispose()
    {
        Log.UnregisterLogger(_sink);
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void Mobile_log_fans_out_to_sinks_with_exception_values()
    {
        // The delegate given to Init supplies the stack-trace text for the exception Error builds
        // from a bare message; the test expects that exception's StackTrace to be exactly the
        // delegate's return value.
        Log.Init(() => "at Caller.Method()");
        Log.Error("no exception given");
        Assert.Equal("no exception given", _sink.LastError.Message);
        Assert.Equal("at Caller.Method()", _sink.LastError.StackTrace);
        Assert.Null(_sink.LastValues);

        var ex = new InvalidOperationException("boom");
        // The value attached with SetValue reaches the sink under an "Ex." prefix and as a string:
        // 7 becomes ["Ex.Order"] = "7". It is merged with the name/value pair passed to Error.
        ex.SetValue("Order", 7);
        Log.Error(ex, "Info", "while saving");
        Assert.Same(ex, _sink.LastError);
        Assert.Equal(new Dictionary<string, string> { ["Ex.Order"] = "7", ["Info"] = "while saving" }, _sink.LastValues);

        // Trace with an exception appends the exception's attached values to the message, so
        // "Failed" becomes "Failed Order=7".
        Log.Trace("Failed", LogCategory.Ppcc, ex);
        Log.Event("Login", "user", "anna");
        // A false condition sends the message through ConfigError, recorded as "config:no
        // printer". A true condition is expected to send nothing.
        Log.ConfigAssert(false, "no printer");
        Assert.Equal(new[] { $"trace:{LogCategory.Ppcc}:Failed Order=7", "event:Login:user=anna", "config:no printer" }, _sink.Lines);
    }

    [Fact]
    public void Mobile_log_keeps_one_sink_per_type_and_dates_are_invariant()
    {
        // Identify runs before the replacement sink exists, yet the replacement ends up with User
        // "driver 1"; the test expects the last identity to be passed on to sinks registered
        // later.
        Log.Identify("driver 1", null);
        var replacement = new Sink();
        // A second Sink instance takes the place of the first, because only one sink per type is
        // kept; that is why _sink never sees the Ping event.
        Log.RegisterLogger(replacement);
        try
        {
            Log.Event("Ping");
            Assert.DoesNotContain("event:Ping:", _sink.Lines);
            Assert.Equal("driver 1", replacement.User);
            Assert.Equal(new[] { "event:Ping:" }, replacement.Lines);
        }
        finally
        {
            // Done in finally so that a failed assertion cannot leave the replacement registered
            // for later tests.
            Log.UnregisterLogger(replacement);
        }

        var before = CultureInfo.CurrentCulture;
        try
        {
            // The th-TH culture defaults to the Thai Buddhist calendar, so culture-sensitive
            // formatting would change the year. The expected "2024-01-02 03:04:05" shows values
            // are formatted invariantly as yyyy-MM-dd HH:mm:ss.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            var ex = new Exception();
            ex.SetValue("At", new DateTime(2024, 1, 2, 3, 4, 5));
            Assert.Equal("2024-01-02 03:04:05", ex.GetExceptionValues()["At"]);
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    [Fact]
    public void Structured_logs_go_to_service_and_device_files()
    {
        // The service log is expected at <dir>/Svc/Svc.log: the base folder, then a subfolder
        // named after the service, then a file with the same name.
        LoggerManager.SetServiceInfo(_dir, "Svc");
        using (var logger = LoggerManager.GetLogger())
        {
            logger.TenantName = "T1";
            logger.SessionID = "S1";
            // The line ends with the source type's full name, tenant, session, an empty field, and
            // the message with {0} filled in, giving "order 5 saved". The "|I|" field marks the
            // level.
            logger.Info(typeof(LoggingAndTextTests), "order {0} saved", 5);
        }
        // The file is read only after the using block has disposed the logger.
        var line = Assert.Single(File.ReadAllLines(Path.Combine(_dir, "Svc", "Svc.log")));
        Assert.Contains("|I|", line);
        Assert.EndsWith($"|{typeof(LoggingAndTextTests).FullName}|T1|S1||order 5 saved", line);

        using (var device = LoggerManager.GetDeviceLogger())
        {
            device.DeviceId = 5; // ignored: no path yet
            device.LogDirectory = _dir;
            device.LogFileName = "dev.log";
            // This line is logged while the device id is still unknown. It is expected to be held
            // and written once DeviceId becomes 12, so both lines reach the 12 folder in call
            // order.
            device.Info("held until the device is known");
            device.DeviceId = 12;
            device.Warn("written at once");
        }
        // Device logs go to <LogDirectory>/<DeviceId>/<LogFileName>.
        var lines = File.ReadAllLines(Path.Combine(_dir, "12", "dev.log"));
        Assert.Equal(2, lines.Length);
        // The device id occupies the field just before the message; the four fields before it are
        // empty.
        Assert.EndsWith("||||12|held until the device is known", lines[0]);
        Assert.Contains("|W|", lines[1]);
    }

    [Fact]
    public void Configurable_log_moves_to_a_new_file_name()
    {
        LoggerManager.SetServiceInfo(_dir, "Svc");
        // This logger takes its folder and file name from properties rather than from service
        // info. Changing LogFileName sends later lines to the new file.
        using (var logger = LoggerManager.GetConfigurableLogger())
        {
            logger.LogDirectory = _dir;
            logger.LogFileName = "first.log";
            logger.Info("to the first file");
            logger.LogFileName = "second.log";
            logger.Info("to the second file");
        }
        Assert.EndsWith("to the second file", File.ReadAllLines(Path.Combine(_dir, "second.log")).Last());
    }

    [Fact]
    public void Local_logger_keeps_formatted_exceptions_in_memory()
    {
        // The local logger keeps its text in memory. GetLogs returns all of it, and Reset clears
        // it to an empty string.
        using var local = LoggerManager.GetLocalLogger();
        var ex = new InvalidOperationException("boom", new TimeoutException("late"));
        ex.Data["order"] = 7;
        local.Error(ex, "saving");
        var logs = local.GetLogs();
        Assert.Contains("|E|", logs);
        // An exception is formatted as its full type name and quoted message. Data entries follow
        // as <"key","value"> pairs with the value turned into a string, and the inner exception is
        // formatted the same way. The caller's text "saving: " comes first.
        Assert.Contains("||||saving: System.InvalidOperationException(\"boom\", Data={<\"order\",\"7\">}, Inner=System.TimeoutException(\"late\"))", logs);
        local.Reset();
        Assert.Equal("", local.GetLogs());

        // A null exception yields fixed text with the message in quotes.
        Assert.Equal("NULL exception. Message=\"m\"", ExceptionFormatter.Format(null, "m"));
        // With one argument, "{1}" would make string.Format throw. The logger is expected to keep
        // the raw template in its output instead.
        Assert.Contains("format {1}", LogWithBadFormat());
    }

    /// <summary>
    /// A separate local logger keeps the bad-format line apart from the other logger's text and is
    /// disposed on return.
    /// </summary>
    private static string LogWithBadFormat()
    {
        using var local = LoggerManager.GetLocalLogger();
        local.Debug("format {1}", 1);
        return local.GetLogs();
    }

    [Fact]
    public void Texts_come_from_the_neutral_resources()
    {
        Assert.Equal("Navigate", TextMsgNg.Menu_navigate);
        // Some keys return their own name, so the neutral resources store the key name as the text
        // for those entries.
        Assert.Equal("Msg_D_scan_waiting", TextMsgNg.Msg_D_scan_waiting);
        Assert.Equal("AbortLoading_Confirmation_Message", TextMsgNg.AbortLoading_Confirmation_Message);
        Assert.Equal("FSenden_Packages 3 10 01:05", string.Format(TextMsgNg.FSenden_Packages, 3, 10, "01:05"));
        Assert.Equal("Do you really want to close the tour?\nAttention! All remaining open and not already booked orders will be deleted!",
                     TextMsgNg.TourClose_OpenOrdersWarningText);
        Assert.Equal("Can't parse the bluetooth address, resulting code would be 'x'.",
                     string.Format(TextMsgNg.SelectBluetoothPrinterDialog_UnknownScannedCode_Message, "x"));

        // Any public static string property that returns null marks a key missing from the
        // resources.
        var missing = typeof(TextMsgNg).GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null)
            .Select(p => p.Name);
        Assert.Empty(missing);
        // ResourceManager.GetString returns null for an unknown key rather than throwing.
        Assert.Null(TextMsgNg.ResourceManager.GetString("NoSuchKey"));
    }
}
