/*
 * Start-up record with FTP and device-ID status flags, admin pass bytes and a device ID.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class PPCCStartUp
    {
        public bool FTPOK;
        public bool deviceIDOK;
        public byte[] adminPass;
        public int DeviceID;
        public PPCCStartUp()
        {
        }
    }
}
