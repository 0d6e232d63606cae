/*
 * Event holding a SIM card status, an init result and a lock state. ToString chooses which detail
 * to show based on the status.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	public class EventSimCard
		: PPCCEvent
	{
		public SimCardStatus Status { get; set; }
		public SimResult InitResult { get; set; }
		public SimLockedState LockedState { get; set; }

		public EventSimCard()
		{
		}

		public EventSimCard(
			SimCardStatus status,
			SimResult initResult,
			SimLockedState lockedState
			)
		{
			Status = status;
			InitResult = initResult;
			LockedState = lockedState;
		}

		public override string ToString()
		{
			// Only an Available card shows LockedState. Every other status, including values not
			// listed here, shows InitResult. For example, Unknown_PhoneRadioOff prints "SIM radio
			// off: " followed by InitResult.
			switch (Status) {
				case SimCardStatus.Available:
					return "SIM - lock state: " + LockedState;

				case SimCardStatus.Unavailable:
					return "SIM missing: " + InitResult;

				case SimCardStatus.Unknown:
					return "SIM unknown: " + InitResult;

				case SimCardStatus.Unknown_DontUsePhoneRadio:
					return "SIM dont use: " + InitResult;

				case SimCardStatus.Unknown_PhoneRadioOff:
					return "SIM radio off: " + InitResult;

				default:
					return "SIM card (" + Status + "): " + InitResult;
			}
		}
	}
}
