using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Base class for any PPCC event which knows the affected Measuring System and thus MSysID.
    /// </summary>
    public class PPCCEventMSysBase : PPCCEvent
    {
        /// <summary>
        /// Unlike the task events, MSysId is settable here so deserializers can fill it.
        /// </summary>
        public int MSysId { get; set; }

        public PPCCEventMSysBase(int mSysId)
        {
            MSysId = mSysId;
        }

        public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.RegisterCommunication;
    }
}
