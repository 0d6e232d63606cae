using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events
{
	/// <summary>
	/// PPCCEvent that has something to do with a MSys Task.
	/// Is useful when result of a task is divided over multiple event.
	/// </summary>
	public abstract class PpccEventAboutMSysTask : PpccEventAboutTask
	{
		/// <summary>
		/// The MSys used for this event/task. MSys Id was set on basis of configuration when task was created.
		/// -1 means no MSys.
		/// </summary>
		public int MSysId { get; }

		/// <summary>
		/// Both ids are stored as given; the value -1 for mSysId stands for "no register", so
		/// callers without a configured register pass -1 rather than 0.
		/// </summary>
		protected PpccEventAboutMSysTask(int taskId, int mSysId) : base(taskId)
		{
			MSysId = mSysId;
		}

		// for JSON, we don't need to set this.
		protected PpccEventAboutMSysTask()
		{
			// A parameterless construction (as used for JSON) yields -1, the "no register" value,
			// because the getter-only property cannot be set afterwards by the deserializer.
			MSysId = -1;
		}

		/// <summary>
		/// All register task events share the register communication log category unless a subclass
		/// overrides it again.
		/// </summary>
		public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.RegisterCommunication;
	}

	/// <summary>
	///    PPCCEvent that has something to do with a MSys Task AND has a Task.Status of type
	///    MeasuringSystem.TaskMeasuringSystemStatus.
	/// </summary>
	public abstract class PpccEventAboutMSysTaskWithStatus : PpccEventAboutMSysTask
	{
		/// <summary>
		/// Status for this Task, of Enum type. We don't use the abstract class TaskStatus, because that really doesn't
		/// belong here in the Events namespace.
		/// </summary>
		public TaskMeasuringSystemStatus Status { get; }

		/// <summary>
		/// Status is fixed at construction, so Ended and Error below never change for one event
		/// instance.
		/// </summary>
		protected PpccEventAboutMSysTaskWithStatus(int taskId, int mSysId, TaskMeasuringSystemStatus status) : base(
			taskId, mSysId)
		{
			Status = status;
		}

		// for JSON, we don't need to set this.
		protected PpccEventAboutMSysTaskWithStatus()
		{
		}

		/// <inheritdoc />
		public override bool Ended => Status.MeansEnded();

		/// <inheritdoc />
		public override bool Error => Status.MeansError();
	}

	/// <summary>
	/// PPCCEvent for a general task of any type. Does not have a Task.Status (it knows nothing about that side of a task).
	/// Allows us to state that the this (-derived) type of task has ended (for now or permanently) and whether this means success or error.
	/// </summary>
	public abstract class PpccEventAboutTask : PPCCEvent
	{
		/// <summary>
		/// Ended may mean "ended for now", not only final; listeners should read it together with
		/// Error to tell success from failure.
		/// </summary>
		public abstract bool Ended { get; }
		public abstract bool Error { get; }

		/// <summary>
		/// The id of the Task this event is about.
		/// </summary>
		public int TaskId { get; }

		/// <summary>
		/// TaskId lets a listener match several events of one task, for example progress events
		/// followed by a result event.
		/// </summary>
		protected PpccEventAboutTask(int taskId)
		{
			TaskId = taskId;
		}

		// for JSON, we don't need to set this.
		protected PpccEventAboutTask()
		{
		}
	}
}
