/*
 * Maps each TypMeasuringSystem to its SerialPortDevice counterpart; several systems share one
 * device, and Bartec, Bartec136 and BartecTiger all give Bartec.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
	public static class TypMeasuringSystemExtensions
	{
		public static SerialPortDevice ToSerialPortDevice(this TypMeasuringSystem typMeasuringSystem)
		{
			switch (typMeasuringSystem)
			{
				case TypMeasuringSystem.Bartec:
				case TypMeasuringSystem.Bartec136:
				case TypMeasuringSystem.BartecTiger:
					return SerialPortDevice.Bartec;

				case TypMeasuringSystem.Flowcom:
					return SerialPortDevice.Flowcom;

				case TypMeasuringSystem.GardnerDenverDataPlus2:
					return SerialPortDevice.GardnerDenverDataPlus2;

				case TypMeasuringSystem.GardnerDenverLc98:
					return SerialPortDevice.GardnerDenverLc98;

				case TypMeasuringSystem.HaarXMaster:
					return SerialPortDevice.XMaster;

				// Both Liquid Controls variants map to Lcr2, just as HaarXMaster maps to XMaster.
				case TypMeasuringSystem.LiquidControlsLcr2:
				case TypMeasuringSystem.LiquidControlsLcrIQ:
					return SerialPortDevice.Lcr2;

				case TypMeasuringSystem.LiquipEmh600:
				case TypMeasuringSystem.LiquipDfv100:
					return SerialPortDevice.Liquip;

				case TypMeasuringSystem.MidComECount:
					return SerialPortDevice.MidComECount;

				case TypMeasuringSystem.Sening:
					return SerialPortDevice.Sening;

				case TypMeasuringSystem.SimpleRegister:
					return SerialPortDevice.SimpleRegister;

				case TypMeasuringSystem.Tcs3000:
					return SerialPortDevice.Tcs3000;

				case TypMeasuringSystem.Tecalemit:
					return SerialPortDevice.Tecalemit;

				case TypMeasuringSystem.Unknown:
					return SerialPortDevice.Unknown;

				// An unlisted system is logged as an incomplete switch and returns Unknown, the
				// same result as TypMeasuringSystem.Unknown, so the return value alone cannot tell
				// the two apart.
				default:
					MobileLogging.Log.ErrorSwitchIncomplete(typMeasuringSystem, typeof(TypMeasuringSystemExtensions), nameof(ToSerialPortDevice));
					return SerialPortDevice.Unknown;
			}
		}
	}
}
