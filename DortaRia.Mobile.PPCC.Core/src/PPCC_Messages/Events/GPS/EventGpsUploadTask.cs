/*
 * Wraps a GpsUploadTask value as an event; ToString formats it after a GPS upload prefix.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventGpsUploadTask : PPCCEvent
	{
		public GpsUploadTask Status;

		public EventGpsUploadTask()
		{ }

		public EventGpsUploadTask(GpsUploadTask status)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return string.Format("GPSUpl: {0}", this.Status.ToString());
		}
	}
}
