/*
 * Event that carries the settings of a serial port together with whether the port is being opened
 * or closed. The public fields can be filled one by one after the parameterless constructor or all
 * at once by the full constructor, and ToString puts them all on one line for the log.
 */
using System.IO.Ports;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.PPCC.Messages.Events.SerialPort
{
    public class EventSerialPortOpenClose : PPCCEvent
    {
        public bool IsOpening;
        public string PortName;
        public int BaudRate;
        public Parity Parity;
        public int DataBits;
        public StopBits StopBits;
        public int ReadTimeout;
        public int WriteTimeout;
        public Handshake Handshake;

        public EventSerialPortOpenClose()
        {
        }

        public EventSerialPortOpenClose(bool opening, string portName, int baudRate,
                                        Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int readTimeout, int writeTimeout)
        {
            IsOpening   = opening;
            PortName    = portName;
            BaudRate    = baudRate;
            Parity      = parity;
            DataBits    = dataBits;
            StopBits    = stopBits;
            ReadTimeout = readTimeout;
            WriteTimeout = writeTimeout;
            Handshake   = handshake;
        }

        public override string ToString()
        {
            // "Open  " and "Close " are both six characters, so the fields after them line up in
            // the log, e.g. "COM1 Open  , 9600, None, 8, One, None, RTO:500, WTO:500".
            return PortName + " " + (IsOpening ? "Open  " : "Close ") + ", " + BaudRate + ", " + Parity + ", " + DataBits + ", " + StopBits + ", " + Handshake + ", RTO:" + ReadTimeout + ", WTO:" + WriteTimeout;
        }
    }
}
