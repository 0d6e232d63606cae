namespace DortaRia.Tests.JobsTour;
public sealed class DebugLog : DortaRia.Common.MobileLogging.ILogger
{
    public static readonly System.Text.StringBuilder Text = new();
    public static void On() => DortaRia.Common.MobileLogging.Log.RegisterLogger(new DebugLog());
    void Add(string s) { lock (Text) Text.AppendLine(s); }
    public void Identify(string user, Dictionary<string, string> a) { }
    public void Trace(string msg, string category = null, Exception ex = null) => Add("T " + msg + " " + ex);
    public void Event(string e, Dictionary<string, string> values = null, string category = null) => Add("E " + e);
    public void Error(Exception ex, Dictionary<string, string> values) => Add("X " + ex + (values == null ? "" : string.Join(";", values)));
    public void ConfigError(string message, string category = null, Exception ex = null) => Add("C " + message + ex);
}
