using System;
using System.Threading.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Remoting
{
	/// <summary>
	/// Event about CheckNow task for remoting over FTP
	/// </summary>
	internal class EventRemotingOverFtpCheckNow : PpccEventAboutTask
	{
		/// <summary>
		/// Status for this Task, of Enum type. We don't use the abstract class TaskStatus, because that really doesn't
		/// belong here in the Events namespace.
		/// </summary>
		RemotingStatus _status;

		/// <summary>
		/// Parameterless construction leaves TaskId at 0 and the status at its enum default.
		/// </summary>
		public EventRemotingOverFtpCheckNow() : base()
		{

		}

		public EventRemotingOverFtpCheckNow(int taskId, RemotingStatus status) : base(taskId)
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
			// Ended and Error reuse the TCP connect rules so both remoting events classify
			// RemotingStatus the same way.
			return "RemoteFtp CheckNow: " + TaskId.ToString() + " " + _status.ToString();
		}

		/// <inheritdoc />
		public override bool Ended => EventRemotingOverTcpClientConnect.TaskEnded(_status);

		/// <inheritdoc />
		public override bool Error => EventRemotingOverTcpClientConnect.TaskError(_status);

	}
}
