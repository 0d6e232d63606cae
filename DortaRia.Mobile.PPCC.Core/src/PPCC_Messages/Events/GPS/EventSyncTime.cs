/*
 * Carries the outcome of a time sync, a SyncTimeStatus and the SyncMode used; ToString prints
 * both, mode first.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventSyncTime : PPCCEvent
	{
		public SyncTimeStatus Status;

		public EventSyncTime()
		{ }

		public EventSyncTime(SyncTimeStatus status, SyncMode syncMode)
		{
			this.Status = status;
			this.SyncMode = syncMode;
		}

		public SyncMode SyncMode { get; set; }

		public override string ToString()
		{
			return string.Format("TimeSyncMode: {0} Status: {1}", this.SyncMode, this.Status);
		}
	}
}
