namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox.ExternalScanner
{
	/// <summary>
	/// Carries scanner data; the text shows an empty value when Data is null.
	/// </summary>
	public class EventNewDataFromExternalScanner
		: PPCCEvent
	{
		public IDataFromExternalScanner Data { get; set; }

		public EventNewDataFromExternalScanner()
		{
		}

		public override string ToString()
		{
			return "EventNewDataFromExternalScanner: Data: " + Data;
		}
	}
}
