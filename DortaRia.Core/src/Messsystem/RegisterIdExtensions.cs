using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.Messsystem
{
    public static class RegisterIdExtensions
    {
        /// <summary>
        /// The kind of register configured under the id (MSysId): the device of the register,
        /// mapped by name; NotUsed when no register has the id or the kind is not known here.
        /// </summary>
        public static MesssystemType GetMesssystemType(this int mSysId)
        {
            var device = Config.Settings?.MeasurementSystemList?.List?.FirstOrDefault(m => m.Id == mSysId)?.Device ?? MeasurementSystemDevice.None;
            var name = device.ToString();
            if (name.StartsWith("Bartec", StringComparison.Ordinal))
                name = "Bartec";
            else if (name.StartsWith("Liquip", StringComparison.Ordinal))
                name = "Liquip";
            return Enum.TryParse(name, out MesssystemType type) ? type : MesssystemType.NotUsed;
        }
    }
}
