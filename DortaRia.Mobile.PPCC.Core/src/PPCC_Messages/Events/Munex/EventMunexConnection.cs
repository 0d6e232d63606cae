using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Munex
{
    /// <summary>
    /// Is used to determine Connection Requests and Connection status (after an Alive check, most likely sent by the Shutdown timer to determine
    /// if PPCC is still present and shutdown has finished
    /// </summary>
    public class EventMunexConnection : PPCCEvent
    {
        /// <summary>
        /// True means the other side answered; false means it is not present, which the shutdown
        /// check uses to see shutdown has finished.
        /// </summary>
        public bool IsConnected;

        public EventMunexConnection() : base() { }

        public EventMunexConnection(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public override String ToString()
        {
            return (String.Format("Munex: {0}", IsConnected.ToString()));
        }
    }
}
