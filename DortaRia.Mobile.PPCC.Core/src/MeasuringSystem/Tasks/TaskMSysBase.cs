/*
 * Base for measuring-system tasks. It stores the target MSysId and derives Ended and Error by
 * casting the integer Status to TaskMeasuringSystemStatus and calling MeansEnded and MeansError on
 * it.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskMSysBase : TaskBaseWithStatus
    {
        public int MSysId { get; }

        public override bool Ended => ((TaskMeasuringSystemStatus)Status).MeansEnded();

        public override bool Error => ((TaskMeasuringSystemStatus)Status).MeansError();


        public TaskMSysBase(int mSysId)
        {
            MSysId = mSysId;
        }
    }
}
