/*
 * Adds no behaviour to TaskMSysBase beyond carrying a MSysId, which defaults to -1 in the
 * parameterless constructor.
 */
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskConnectToMSysNow : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskConnectToMSysNow() : this(-1)
        { }
        public TaskConnectToMSysNow(int mSysId) : base(mSysId)
        {

        }
    }
}
