/*
 * Reports the logging state: on with a file name, or off. The second constructor also takes
 * exception text and always sets LoggingOn to false.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Logging
{
	public class EventLogging : PPCCEvent
	{
		public bool LoggingOn { get; set; }
		public string Exception { get; set; }
		public string LoggingFileName { get; set; }

		public EventLogging()
		{
		}

		public EventLogging(bool loggingOn, string loggingFileName)
		{
			LoggingOn = loggingOn;
			LoggingFileName = loggingFileName;
		}

		public EventLogging(string exception, string loggingFileName)
		{
			LoggingOn = false;
			Exception = exception;
			LoggingFileName = loggingFileName;
		}

		/// <summary>
		/// Error is true whenever Exception is non-null; ToString checks LoggingOn first, so an
		/// instance with both set prints as on.
		/// </summary>
		public bool Error { get { return (this.Exception != null); } }

		public override string ToString()
		{
			if (this.LoggingOn)
				return "Logging On: " + this.LoggingFileName;
			if (this.Error)
				return "Logging Exception: " + this.Exception;
			return "Logging Off";
		}
	}
}
