/*
 * Adds no behaviour to TaskMSysBase beyond carrying a MSysId, which defaults to -1.
 */
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskMSysFreePrinter : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskMSysFreePrinter() : this(-1)
        { }
        public TaskMSysFreePrinter(int mSysId) : base(mSysId)
        {

        }
    }
}
