/*
 * Holds a device's ID, serial number and FTP server, port and user, set only through the
 * constructor and read through get-only properties.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    internal class DeviceInformation
    {
        private int _deviceId;
        private string _serialNumber;
        private string _ftpServer;
        private int _ftpServerPort;
        private string _ftpUser;

        public DeviceInformation()
        {
        }
        public DeviceInformation(int deviceId, string serialNumber,
                                    string ftpServer, int ftpServerPort,
                                    string ftpUser)
        {
            _serialNumber = serialNumber;
            _ftpUser = ftpUser;
            _ftpServerPort = ftpServerPort;
            _ftpServer = ftpServer;
            _deviceId = deviceId;
        }
        /// <summary>
        /// A device ID of 0 counts as invalid, which includes every instance built with the
        /// parameterless constructor.
        /// </summary>
        public bool IsValidDeviceId => _deviceId != 0;
        public int DeviceId => _deviceId;
        public string SerialNumber => _serialNumber;
        public string FtpServer => _ftpServer;
        public int FtpServerPort => _ftpServerPort;
        public string FtpUser => _ftpUser;
    }
}
