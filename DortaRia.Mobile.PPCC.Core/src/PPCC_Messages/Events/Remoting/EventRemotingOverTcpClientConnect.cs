/*
 * Reports the progress of a task that connects a remoting TCP client, with a status that can only
 * be set through the constructor. The static TaskEnded and TaskError classify a remoting status:
 * Constructed, Configured and CheckingConnection are in progress, ConnectionGood ends without
 * error, and the three error states end with error. The FTP check-now event applies these same
 * methods to its own status.
 */
using System;
using System.Threading.Tasks;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Remoting
{
    public class EventRemotingOverTcpClientConnect : PpccEventAboutTask
    {
        /// <summary>
        /// Status for this Task, of Enum type. We don't use the abstract class TaskStatus, because that really doesn't 
        /// belong here in the Events namespace.
        /// </summary>
        RemotingStatus _status;

        public EventRemotingOverTcpClientConnect() : base() { }

        public EventRemotingOverTcpClientConnect(int taskId, RemotingStatus status) : base(taskId)
        {
            _status = status;
        }

        public RemotingStatus Status
        {
            get
            {
                return _status;
            }
        }

        public override string ToString()
        {
            return "RemoteTcpCl Connect: " + TaskId.ToString() + " " + _status.ToString();
        }
        
        
        /// <summary>
        /// A status missing from the switch is logged through Log.ErrorSwitchIncomplete and counted
        /// as ended.
        /// </summary>
        public static bool TaskEnded(RemotingStatus status)
        {
            switch (status)
            {
                case RemotingStatus.Constructed:
                case RemotingStatus.Configured:
				case RemotingStatus.CheckingConnection:
					return false;
                case RemotingStatus.ConnectionGood:
				case RemotingStatus.Error_Configuration:
				case RemotingStatus.Error_ConnectionCouldNotBeEstablished:
				case RemotingStatus.Error_Unknown:
					return true;
				default:
					Log.ErrorSwitchIncomplete(status, typeof(EventRemotingOverTcpClientConnect), "TaskEnded");
					return true;
            }
        }


        /// <summary>
        /// Mirrors TaskEnded, except that ConnectionGood is not an error. Unlisted statuses are
        /// logged and counted as errors, so together the two methods report an unknown status as a
        /// finished, failed task.
        /// </summary>
        public static bool TaskError(RemotingStatus status)
        {

            switch (status)
            {
                case RemotingStatus.Constructed:
                case RemotingStatus.Configured:
				case RemotingStatus.CheckingConnection:
				case RemotingStatus.ConnectionGood:
					return false;
                case RemotingStatus.Error_Configuration:
                case RemotingStatus.Error_ConnectionCouldNotBeEstablished:
                case RemotingStatus.Error_Unknown:
					return true;
                default:
					Log.ErrorSwitchIncomplete(status, typeof(EventRemotingOverTcpClientConnect), "TaskError");
					return true;
            }
        }

        public override bool Ended => TaskEnded(_status);

		public override bool Error => TaskError(_status);
    }
}
