using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Work;

namespace DortaRia.Mobile.Ppcc.Core.Logging
{
    /// <summary>
    /// The detailed PPCC log. It is off after TurnOff; CheckIfDoTurnLoggingAtStartOn turns it on
    /// again when the marker file "ppcclog.on" lies next to the database (the log is wanted from
    /// the start of the app).
    /// </summary>
    public static class PpccLogging
    {
        public const string MarkerFileName = "ppcclog.on";

        public static bool IsOn { get; private set; }

        public static void TurnOff()
        {
            if (IsOn)
                Log.Trace("PPCC logging turned off");
            IsOn = false;
        }

        public static bool CheckIfDoTurnLoggingAtStartOn()
        {
            string folder = null;
            if (UI.TryResolve(out IWorkContext context))
                folder = Path.GetDirectoryName(context.DB?.dbLagerverkPath ?? string.Empty);
            IsOn = !string.IsNullOrEmpty(folder) && File.Exists(Path.Combine(folder, MarkerFileName));
            if (IsOn)
                Log.Trace("PPCC logging turned on at start");
            return IsOn;
        }
    }
}
