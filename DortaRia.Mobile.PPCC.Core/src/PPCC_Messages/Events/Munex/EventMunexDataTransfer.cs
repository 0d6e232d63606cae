using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Munex
{
    /// <summary>
    /// Communicates the status of communication to the Munex Server
    /// </summary>
    internal class EventMunexDataTransfer : PpccEventAboutTask
    {
        public EventMunexDataTransfer() : base() { }

        public EventMunexDataTransfer(int taskID, MunexDataTransferStatus status) : base(taskID)
        {
            Status = status;
        }

        public MunexDataTransferStatus Status { get; private set; }

        /// <summary>
        /// Relies on the enum order: every value from 0 up to but not including Finished is a
        /// running step.
        /// </summary>
        public static bool TaskEnded(MunexDataTransferStatus status)
        {
            // every status before Finished means the transfer is still running
            if (status >= 0 && status < MunexDataTransferStatus.Finished)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finished itself is success; negative values and anything after Finished are errors.
        /// </summary>
        public static bool TaskError(MunexDataTransferStatus status)
        {
            // every status up to and including Finished is no error
            if (status >= 0 && status <= MunexDataTransferStatus.Finished)
            {
                return false;
            }
            return true;
        }

        public override bool Ended => TaskEnded(Status);

		public override bool Error => TaskError(Status);

		public override String ToString()
        {
            return "MunexDataTransfer: " + TaskId.ToString() + " " + Status.ToString();
        }
    }
}
