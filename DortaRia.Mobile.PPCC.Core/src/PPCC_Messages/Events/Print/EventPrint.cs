/*
 * Reports the progress of a print task, with the status held in a public field. The static
 * TaskEnded and TaskError classify a status: the queueing, transfer and connection-check states
 * are running, Printed ends without error, and the four error states end with error. Ended and
 * Error apply these methods to the current Status, and the event is logged under the print
 * category.
 */
using System;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print
{
    /// <summary>
    /// Message for printing data on the Zebra printer 
    /// </summary>
    public class EventPrint : PpccEventAboutTask
    {
        /// <summary>
        /// A public mutable field, so the status can be assigned after the parameterless
        /// constructor.
        /// </summary>
        public TaskPrinterStatus Status;

        public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.Print;

        public EventPrint() : base() { }

        public EventPrint(int taskID, TaskPrinterStatus status) : base(taskID)
        {
            Status = status;
        }

        public override string ToString()
        {
            return String.Format("Print: {0} {1}", TaskId, Status.ToString());
        }
        public static bool TaskEnded(TaskPrinterStatus status)
        {
            switch (status)
            {
                // Not yet queued, queued, the transfer and the three connection checks are intermediate
                // steps; every other listed status finishes the task.
                case TaskPrinterStatus.NotQueued:
                case TaskPrinterStatus.Queue:
                case TaskPrinterStatus.Transfer:
                case TaskPrinterStatus.CheckKlConnection:
				case TaskPrinterStatus.CheckZebraConnection:
                case TaskPrinterStatus.CheckAreaConnection:
					return false;
				case TaskPrinterStatus.Printed:
                case TaskPrinterStatus.Error_NoPrinterAvailable:  
                case TaskPrinterStatus.Error_NoPapel:
                case TaskPrinterStatus.Error_Timeout:            
                case TaskPrinterStatus.Error_Communication:		
                    return true;
			}
			// A status not listed in the switch falls through to here and counts as ended.
			return true;
		}

		public override bool Ended => TaskEnded(Status);

		/// <summary>
		/// Printed is the only ending state that is not an error.
		/// </summary>
		public static bool TaskError(TaskPrinterStatus status)
        {
            switch (status)
            {
                case TaskPrinterStatus.NotQueued:
                case TaskPrinterStatus.Queue:
                case TaskPrinterStatus.Transfer:
                case TaskPrinterStatus.CheckKlConnection:
                case TaskPrinterStatus.CheckZebraConnection:
                case TaskPrinterStatus.CheckAreaConnection:
                case TaskPrinterStatus.Printed:
					return false;
				case TaskPrinterStatus.Error_NoPrinterAvailable:
                case TaskPrinterStatus.Error_NoPapel:
                case TaskPrinterStatus.Error_Timeout:
                case TaskPrinterStatus.Error_Communication:
                    return true;
            }
            // Any unlisted status is also treated as an error, so an unknown value reports the
            // task as ended and failed.
            return true;
        }
		public override bool Error => TaskError(Status);
	}
}
