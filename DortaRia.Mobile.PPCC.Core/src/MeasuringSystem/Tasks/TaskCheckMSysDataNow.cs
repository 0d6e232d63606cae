/*
 * Carries a request to check measuring-system data of the CheckMSysDataType fixed at construction.
 * The one-argument constructor targets mSysId -1, and the task sends no events itself.
 */
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskCheckMSysDataNow : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskCheckMSysDataNow(CheckMSysDataType checkMSysDataType, int mSysId) : base(mSysId)
        {
            CheckMSysDataType = checkMSysDataType;
        }

        public TaskCheckMSysDataNow(CheckMSysDataType checkMSysDataType) : this(checkMSysDataType, -1)
        {
        }

        public CheckMSysDataType CheckMSysDataType { get; }
    }
}
