/*
 * Holds FTP server, port, user name and password, trims server and user name on assignment and
 * offers a validity check.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class FTPInfo : IPpccCmd
    {
        private string _server;
        private int _port;
        private string _usern;
        private string _passwd;

        public FTPInfo() { }
        public FTPInfo(string newServer, int newPort, string newUsername, string newPasswd)
        {
            Server = newServer;
            Port = newPort;
            Usern = newUsername;
            Passwd = newPasswd;
        }
        /// <summary>
        /// Empty or blank strings pass this check, because trimming " " yields "", which is not
        /// null; a port of 0 or below fails it.
        /// </summary>
        public bool Valid => (Server != null) && (Usern != null) && (Passwd != null) && (Port > 0);
        public int Port { get { return _port; } set { _port = value; } }
        /// <summary>
        /// The null-conditional Trim keeps null as null, so Valid can still detect a missing
        /// server; Usern works the same way, while Passwd is stored untrimmed.
        /// </summary>
        public string Server { get { return _server; } set { _server = value?.Trim(); } }
        public string Usern { get { return _usern; } set { _usern = value?.Trim(); } }
        public string Passwd { get { return _passwd; } set { _passwd = value; } }
    }
}
