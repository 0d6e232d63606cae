
/*
 * Writes default values into each Settings configuration section. Every section constructor calls
 * its matching method here, most of them while holding Config.LockObj. Later deserialization or
 * assignments can then overwrite these defaults. Some of the section property getters reshape
 * values on read, so several defaults are already in the form those getters produce.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration.Default
{
    internal static class FillWithDefault
    {
        #region Configuration section filling with default
        internal static void SetDevice(Settings.SetDevice device)
        {
            // Battery level is a percentage, so 50 means half charge.
            device.ActivatePowerSavingFunctions = true;
            device.UsePhoneRadio = true;
            device.BatteryPercentLevelNeededForUsingPhoneRadio = 50;
            device.DeviceSupportsIntermecPortSwitch = false;
            device.AllowDeviceChangeAtLogin = false;
        }
        /// <summary>
        /// Only the password is preset. PathStorageCard always reads from Config.
        /// </summary>
        internal static void FillDeviceUpdate(Settings.SetDeviceUpdate deviceUpdate)
        {
            deviceUpdate.Password = "<device-update-password>";
        }
        internal static void SetSwitchBox(Settings.SetSwitchBox box)
        {
            // Defaults to no box connected, while still preselecting Intermec port A and COM1 for
            // when one is configured.
            box.BoxConnected = SwitchBoxConnected.None;
            box.Connection = SwitchBoxConnection.IntermecPortA;
            box.SerialPort = "COM1";
            box.SerialPortNeedsPowerToWork = true;
            box.Routing = string.Empty;
            box.PortConfigurations = string.Empty;
            // Waits 3 seconds between connect attempts and checks the connection every 30 seconds.
            box.MinimumIntervalBetweenConnectionTriesSeconds = 3;
            box.WaitBetweenConnectionChecksSeconds = 30;
           
            box.DevicesToUseTcpKeepAlive = string.Empty; //check the switch box keep-alive settings support for a full list of supported device indices
            // Keep-alive timings are in seconds: the first packet goes after 10 idle seconds, then
            // one packet each second.
            box.IdleTimeBeforeSendingFirstKeepAlivePacketSeconds = 10;
            box.IntervalBetweenKeepAlivePacketsSeconds = 1;
        }
        internal static void FillPrinter(Settings.SetPrinter printer)
        {
            printer.Debug_PrinterAlwaysConnected = false;
            printer.BaudRate = PrinterBaudRate.b_19200;
            printer.SerialPort = "COM1";
            printer.SerialPortNeedsPowerToWork = true;
            printer.PrinterTypeName = "None";
            // Connections are tried in this order. The UseConnectionsInOrder getter moves an
            // obsolete Connection value to the front and drops duplicates.
            printer.UseConnectionsInOrder = new[] { PrinterConnection.Bluetooth, PrinterConnection.SwitchBox };
        }
        internal static void FillGPS(Settings.SetGPS gps)
        {
            gps.Connection = GPSConnection.SwitchBox;
            gps.SerialPort = "COM0";
            gps.BaudRate = GpsBaudRate.b_57600;
            gps.EmergencyBrakingSpeedReductionKmH = 12;
            gps.SyncDeviceTimeWithGpsTime = true;
            gps.LiveView = false;
            gps.LiveViewIpFilterWhiteList = "203.0.113.96-203.0.113.126";
            // This equals SetGPS.DefaultSendPositionIntervalSeconds, which is 180. Per the
            // property's comment, a negative value would turn periodic sending off.
            gps.CurrentPositionSendIntervalSeconds = Settings.SetGPS.DefaultSendPositionIntervalSeconds;
        }
        internal static void FillFTP(Settings.SetFTP ftp)
        {
            // Already in filtered form: the UseConnectionsInOrder getter replaces ActiveSync,
            // Bluetooth and USB entries with a single DirectConnectionFtp.
            ftp.UseConnectionsInOrder = new[] { FTPConnection.DirectConnectionFtp, FTPConnection.SwitchBox };
        }
        /// <summary>
        /// Nothing is preset, so Valid stays false until Server, User, Password and a positive Port
        /// are set.
        /// </summary>
        internal static void FillFtpServer(Settings.SetFTP.SetFtpServer ftpServer)
        {
        }
        internal static void FillRemoting(Settings.SetRemoting remoting)
        {
            // A value of 300 seconds means a check every five minutes. This method is called
            // without taking Config.LockObj.
            remoting.CheckForRemotingFtpRequestEveryXSeconds = 300;
        }
        internal static void FillNavigationSystem(Settings.SetNavigationSystem navigationSystem)
        {
            navigationSystem.CreateVirtualGPSDevice = false;
            navigationSystem.ComPortNumber = -1;
        }
        public static void FillMeasurementSystem(Settings.SetMeasurementSystem measurementSystem)
        {
            measurementSystem.Device = MeasurementSystemDevice.None;
            measurementSystem.Connection = MeasurementSystemConnection.None;
            measurementSystem.SerialPort = "COM1";
            measurementSystem.SerialPortNeedsPowerToWork = true;
            measurementSystem.BaudRate = MeasurementSystemBaudRate.b__9600;
            // SecondsPer1000l keeps its default of 0.
            measurementSystem.DebugTestSettings = new Settings.MSDebugTestSettings
            {
                DelayResponse = false
            };

            // An empty name makes the DisplayName getter fall back to Device.ToString(). Id -1 is
            // what GetRegister(-1) would match.
            measurementSystem.DisplayName = "";
            measurementSystem.Id = -1;
        }

        public static void FillExternalBox(Settings.SetExternalBox externalBox)
        {
            externalBox.Device = ExternalBoxDevice.None;
            externalBox.SerialPort = "COM1";
            externalBox.SerialPortNeedsPowerToWork = true;
            // Leaving the connection null means none is configured; ExternalBoxConnection is
            // nullable for this reason.
            externalBox.Connection = null;
            externalBox.ConfigurationString = "";
        }
        #endregion Configuration section filling with default
    }
}
