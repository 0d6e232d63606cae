/*
 * Reports a GpsConnectionStatus together with the GPS device type and the serial port it is
 * attached to; ToString prints status, device and port, separated by spaces.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventGpsConnection : PPCCEvent
	{
		public EventGpsConnection()
		{ }

		public EventGpsConnection(TypGpsDevice typGpsDevice, TypSerialPort attachedTo, GpsConnectionStatus status)
		{
			this.Status = status;
			this.TypGpsDevice = typGpsDevice;
			this.AttachedTo = attachedTo;
		}
		/// <summary>
		/// The parameterless constructor leaves all three properties at their defaults.
		/// </summary>
		public GpsConnectionStatus Status { get; set; }
		public TypGpsDevice TypGpsDevice { get; set; }
		public TypSerialPort AttachedTo { get; set; }

		public override string ToString()
		{
			return "GPSConn " + this.Status.ToString() + " " + this.TypGpsDevice.ToString() + " " +this.AttachedTo.ToString();
		}
	}
}
