/*
 * Requests a duplicate print from a measuring system. Its integer status is read as
 * TaskDuplicatePrintStatus rather than TaskMeasuringSystemStatus, so Ended and Error are
 * overridden to use that enum's rules. Each status change sends an
 * EventMeasuringSystemDuplicatePrint.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskMSysDuplicatePrint : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskMSysDuplicatePrint()
            : this(-1)
        {
        }

        public TaskMSysDuplicatePrint(int mSysId)
            : base(mSysId)
        {
            this.StatusChanged += delegate (object sender, int status) {
                var task = (TaskMSysDuplicatePrint)sender;
                var taskStatus = (TaskDuplicatePrintStatus)status;
                EventManager.SendEvent(new EventMeasuringSystemDuplicatePrint(task.TaskID, taskStatus, MSysId));
            };
        }

        public override bool Ended
        {
            get { return EventMeasuringSystemDuplicatePrint.StatusMeansEnded((TaskDuplicatePrintStatus) Status); }
        }

        public override bool Error
        {
            get { return EventMeasuringSystemDuplicatePrint.StatusMeansError((TaskDuplicatePrintStatus) Status); }
        }
        
        /// <summary>
        /// A settable counter; nothing in this class reads or changes it.
        /// </summary>
        public int NakErrorCount { get; set; }
    }
}
