namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Generic Event for Status changes regarding any Device
    /// </summary>
    public class EventMeasuringSystemStatus : PPCCEventMSysBase
    {
        /// <summary>
        /// Reports a status change of one register device; mSysId identifies the register.
        /// </summary>
        public EventMeasuringSystemStatus(TypMeasuringSystem device, StatusMeasuringSystem status, int mSysId) : base(mSysId)
        {
            Device = device;
            Status = status;
        }

        /// <summary>
        /// to access it through WCF
        /// </summary>
        public EventMeasuringSystemStatus() : base(-1)
        {
        }

        public TypMeasuringSystem Device { get; set; }

        public StatusMeasuringSystem Status { get; set; }

        public override string ToString()
        {
            return $"{Device} (register ID {MSysId}): {Status.ToString()}";
        }
    }
}
