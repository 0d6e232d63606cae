/*
 * Internal event recording whether the phone radio was enabled, the reported radio status and a
 * derived Worked flag.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	class EventPhoneRadio
		: PPCCEvent
	{
		/// <summary>
		/// Leaves Worked at false and does no derivation.
		/// </summary>
		public EventPhoneRadio()
		{
		}

		public EventPhoneRadio(
			bool enabled, 
			PhoneRadioStatus phoneRadioStatus)
		{
			Enabled = enabled;
			PhoneRadioStatus = phoneRadioStatus;
			
			// Worked is true when the status agrees with the enabled flag: enabled with Home,
			// Roam, Digital or Analog, or disabled with any other status. Example: enabled with
			// Roam gives true, while disabled with Home gives false.
			if (enabled) {
				if (phoneRadioStatus == PhoneRadioStatus.Home ||
				    phoneRadioStatus == PhoneRadioStatus.Roam ||
				    phoneRadioStatus == PhoneRadioStatus.Digital ||
				    phoneRadioStatus == PhoneRadioStatus.Analog)
				{
					Worked = true;
				}
				else
				{
					Worked = false;
				}
			}
			else 
			{
				if (phoneRadioStatus == PhoneRadioStatus.Home ||
				    phoneRadioStatus == PhoneRadioStatus.Roam ||
				    phoneRadioStatus == PhoneRadioStatus.Digital ||
				    phoneRadioStatus == PhoneRadioStatus.Analog)
				{
					Worked = false;
				}
				else
				{
					Worked = true;
				}
			}
		}

		public bool Enabled { get; set; }
		public PhoneRadioStatus PhoneRadioStatus { get; set; }
		public bool Worked { get; set; }

		public override string ToString()
		{
			// Worked is not included in this text.
			return "UsePhoneRadio: " + (Enabled) + " - Status: " + PhoneRadioStatus;
		}
	}
}
