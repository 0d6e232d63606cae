/*
 * Internal event carrying seven identification strings, Ccid through Imei, set by constructor or
 * through the properties.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	class EventSimIdentificationNumbers
		: PPCCEvent
	{
		public string Ccid { get; set; }
		public string Ismi { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public string Revision { get; set; }
		public string Imsi { get; set; }
		public string Imei { get; set; }

		public EventSimIdentificationNumbers()
		{
		}

		public EventSimIdentificationNumbers(
			string ccid,
			string ismi,
			string manufacturer,
			string model,
			string revision,
			string imsi,
			string imei
			)
		{
			Ccid = ccid;
			Ismi = ismi;
			Manufacturer = manufacturer;
			Model = model;
			Revision = revision;
			Imsi = imsi;
			Imei = imei;
		}

		public override string ToString()
		{
			// Each null field prints as empty after its label, because concatenation treats null
			// as empty. Ismi and Imsi are separate values and are printed separately.
			return "CCID:" + Ccid + " ISMI:" + Ismi + " ManFac:" + Manufacturer + " Model:" + Model + " rev:" + Revision + " IMSI:" + Imsi + " IMEI:" + Imei;
		}
	}
}
