using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print
{
    /// <summary>
    /// the print connction can be changed
    /// </summary>
    public class EventSelectPrinter : PPCCEvent
    {
        /// <summary>
        /// Selects the serial port the printer is reached on; ExtraInfo travels unchanged with the
        /// selection.
        /// </summary>
        public EventSelectPrinter(TypSerialPort connection, String extraInfo)
        {
            Connection = connection;
            ExtraInfo = extraInfo;
        }

        /// <summary>
        /// to access it through WCF
        /// </summary>
        public EventSelectPrinter()
        {
        }

        public TypSerialPort Connection { get; set; }

        public String ExtraInfo { get; set; }
        public override String ToString()
        {
            // ExtraInfo is passed as is, since it may be null, which the parameterless
            // constructor leaves it as.
            return String.Format("SelPrint: {0} {1}", Connection, ExtraInfo);
        }

        public override string LogCategory
        {
            get { return DortaRia.Common.MobileLogging.LogCategory.Print; }
        }
    }
}
