/*
 * Carries a clear request with the MsClearType chosen at construction. Mode is set only in the
 * constructor, and mSysId defaults to -1.
 */
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskMSysClear : TaskMSysBase, ITaskMeasuringSystem
    {
        public MsClearType Mode { get; private set; }

        public TaskMSysClear(MsClearType mode) : this(mode, -1)
        {
        }
        public TaskMSysClear(MsClearType mode, int mSysId) : base(mSysId)
        {
            Mode = mode;
        }
    }
}
