using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print
{
    /// <summary>
    /// When sent and received, the Printer is able to list its status
    /// </summary>
    public class EventPrinterConnectionStatus : PPCCEvent
    {
        /// <summary>
        /// Sent to report whether the printer on the given serial port can be connected.
        /// </summary>
        public EventPrinterConnectionStatus(TypSerialPort connection, CanConnect connectionStatus)
        {
            Connection = connection;
            ConnectionStatus = connectionStatus;
        }

        /// <summary>
        /// to access it through WCF
        /// </summary>
        public EventPrinterConnectionStatus()
        {
        }

        public TypSerialPort Connection { get; set; }

        public CanConnect ConnectionStatus { get; set; }

        public override String ToString()
        {
            return string.Format("Printer on {0} connected: {1}", Connection, ConnectionStatus);
        }

        public override string LogCategory
        {
            get { return DortaRia.Common.MobileLogging.LogCategory.Print; }
        }
    }
}
