/*
 * Carries a request to switch a register on or off, chosen by SwitchOn at construction. There is
 * no constructor with a default mSysId, so the caller must pass one.
 */
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskSwitchRegisterOnOrOff : TaskMSysBase, ITaskMeasuringSystem
    {
        public bool SwitchOn { get; }

        public TaskSwitchRegisterOnOrOff(int mSysId, bool switchOn) : base(mSysId)
        {
            SwitchOn = switchOn;
        }
    }
}
