/*
 * Carries one device ID as an IPpccCmd; the parameterless constructor leaves it at 0.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class Device : IPpccCmd
    {
        public int DeviceId;

        public Device()
        { }

        public Device(int deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
