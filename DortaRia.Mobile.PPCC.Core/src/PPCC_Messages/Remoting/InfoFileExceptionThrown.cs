/*
 * File info carrying an exception; it keeps the inherited Exists value of false.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    [Serializable]
    public class InfoFileExceptionThrown : InfoFile
    {
        public Exception ThrownException { get; set; }
    }
}
