namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Event with all extra statuses of a Measuring System.
    /// Status is updated, not by a specific GetStatus command, but regularly when some "Alive Check" Message is recieved
    /// </summary>
    public class EventMeasuringSystemStatusExtra : PPCCEventMSysBase
    {
        /// <summary>
        /// PrnStatus is only meaningful while transactStat is active and not during the first
        /// seconds after the register starts.
        /// </summary>
        public EventMeasuringSystemStatusExtra(TypMeasuringSystem device, TransactStat transactStat, PrnStatus prnStatus, int mSysId) : base(mSysId)
        {
            Device = device;
            TransactStat = transactStat;
            PrnStatus = prnStatus;
        }

        /// <summary>
        /// to access it through WCF
        /// </summary>
        public EventMeasuringSystemStatusExtra() : base(-1)
        {
        }

        public TypMeasuringSystem Device { get; }

        /// <summary>
        /// Stat of the transaction for the current registered quantities
        /// </summary>
        public TransactStat TransactStat { get; }

        /// <summary>
        /// Status of an active transaction
        /// Only valid if TransactStat is ACTIVE
        /// Is not valid until 15 sec after the register is turned on
        /// </summary>
        public PrnStatus PrnStatus { get; }

        public override string ToString()
        {
            return $"{Device} (register ID {MSysId}) - TransactStat: {TransactStat} - PrnStatus: {PrnStatus}";
        }
    }
}
