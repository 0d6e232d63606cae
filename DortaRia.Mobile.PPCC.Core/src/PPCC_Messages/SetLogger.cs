/*
 * Logging switch command with a path and a flag for whether that path includes a file name; all
 * setters are private, so only the constructors set values.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SetLogger : IPpccCmd
    {
        public bool DoLogging { get; private set; }
        public string Path { get; private set; }

        public bool PathIsWithFileName { get; private set; }

        public SetLogger() { }


        public SetLogger(bool doLogging, string path, bool pathIsWithFileName)
        {
            DoLogging = doLogging;
            Path = path;
            PathIsWithFileName = pathIsWithFileName;
        }

        /// <summary>
        /// Acts like the three-argument form with a null path and no file name, which are also the
        /// defaults.
        /// </summary>
        public SetLogger(bool doLogging)
        {
            DoLogging = doLogging;
            Path = null;
            PathIsWithFileName = false;
        }
    }
}
