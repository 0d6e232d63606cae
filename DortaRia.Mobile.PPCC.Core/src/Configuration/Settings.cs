using System;
using System.Xml.Serialization;
using DortaRia.Mobile.Ppcc.Core.Configuration.Default;

namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
	/// <summary>
	/// Root of the serialized configuration. Sections are exposed through properties that take
	/// Config.LockObj, so reads and writes from different threads see a whole section reference.
	/// </summary>
	[Serializable]
	public class Settings
	{
		#region Configuration section classes

		/// <summary>
		/// Configuration section: Device
		/// </summary>
		public class SetDevice
		{
			/// <summary>
			/// Defaults are applied under Config.LockObj. XmlSerializer then overwrites only the
			/// elements present in the file, so missing elements keep these defaults.
			/// </summary>
			public SetDevice()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.SetDevice(this);
                }
			}

			private int _deviceId;
			private string _alphaNumericDeviceId;
			[NonSerialized]
			private Action<int> _deviceIdSetExtension;
			[NonSerialized]
			private Action<string> _alphaNumericDeviceIdSetExtension;

			[XmlIgnore]
			public Action<string> AlphaNumericDeviceIdSetExtension { get { return _alphaNumericDeviceIdSetExtension; } set { _alphaNumericDeviceIdSetExtension = value; } }
			public string AlphaNumericDeviceId
			{
				get { return _alphaNumericDeviceId; }
				// The extension runs before the field is assigned, so it still sees the old value
				// through the getter. If it throws, the value is not stored.
				set 
				{
					if (_alphaNumericDeviceIdSetExtension != null) _alphaNumericDeviceIdSetExtension(value);
					_alphaNumericDeviceId = value; 
				}
			}
			[XmlIgnore]
			public Action<int> DeviceIdSetExtension { get { return _deviceIdSetExtension; } set { _deviceIdSetExtension = value; } }
			public int DeviceId
			{
				get { return _deviceId; }
				// The hook fires on every assignment, including the one made by deserialization
				// and any repeated assignment of the same value.
				set 
				{
					if (_deviceIdSetExtension != null) _deviceIdSetExtension(value);
					_deviceId = value; 
				}
			}
			/// <summary>
			/// Zero and negative ids count as unassigned.
			/// </summary>
			public bool DeviceIdValid { get { return DeviceId > 0; } }
			public bool ActivatePowerSavingFunctions { get; set; }
			public bool UsePhoneRadio { get; set; }
			public int BatteryPercentLevelNeededForUsingPhoneRadio { get; set; }
			public bool DeviceSupportsIntermecPortSwitch { get; set; }
			public bool AllowDeviceChangeAtLogin { get; set; }
		}

		/// <summary>
		/// Configuration section: SwitchBox
		/// </summary>
		public class SetSwitchBox : ISvzRewritableSetting
		{
			public SetSwitchBox()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.SetSwitchBox(this);
                }
			}

			/// <summary>Type of switch box connected</summary>
			public SwitchBoxConnected BoxConnected { get; set; }
			/// <summary>Connection between switch box and display-computer</summary>
			public SwitchBoxConnection Connection { get; set; }
			/// <summary>Serial port of device supporting switch box communication</summary>
			public string SerialPort { get; set; }
			/// <summary>For some devices this must be true to be able to open the serial port</summary>
			public bool SerialPortNeedsPowerToWork { get; set; }
			/// <summary>String defining the connection mapping between device and provided I/O devices (e.g. COM and GPS)</summary>
			public string Routing { get; set; }
			/// <summary>Serial port configurations of all switch box I/O devices</summary>
			public string PortConfigurations { get; set; }
			/// <summary>For this kind of settings we want to check for newer settings when the PPCC-Client starts and update the value, therefore we need a marker.</summary>
			public bool IsSvzRewritable { get; set; }
			/// <summary>Minimum seconds to wait after connect fail before another attempt will be done; SwitchBox connect needs 3 seconds</summary>
			public int MinimumIntervalBetweenConnectionTriesSeconds { get; set; }
			/// <summary>Wait timespan between check if switch box is still connected</summary>
			public int WaitBetweenConnectionChecksSeconds { get; set; }
			/// <summary>Ethernet TCP connection through switch box needs additional configuration to detect an interruption faster.</summary>
			public string DevicesToUseTcpKeepAlive { get; set; }
			/// <summary>For advanced tcp connection configuration: Idle time before sending the first “keep alive” packet (idle time requird before sending first packet); in seconds</summary>
			public int IdleTimeBeforeSendingFirstKeepAlivePacketSeconds { get; set; }
			/// <summary>Time between sending each packet; in seconds</summary>
			public int IntervalBetweenKeepAlivePacketsSeconds { get; set; }
		}

		/// <summary>
		/// Configuration section: Printer
		/// </summary>
		public class SetPrinter : ISvzRewritableSetting
		{
			public SetPrinter()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillPrinter(this);
                }
			}
			/// <summary>The volume data you send to the printer can complete before the data is actually printed. A delay goes after the last data is sent to the printer, before it is closed, to allow the printer to complete the job.</summary>
			public int DisconnectDelay { get; set; } = 60000;
			public bool Debug_PrinterAlwaysConnected { get; set; }
			/// <summary>Connection speed to printer </summary>
			public PrinterBaudRate BaudRate { get; set; }
			/// <summary>PPCC needs to be slower to do not loose any data</summary>
			public bool SlowPrintingForEpsonTmU295 { get; set; }
			/// <summary>The used serial port</summary>
			public string SerialPort { get; set; }
			/// <summary>For some devices this must be true to be able to open the serial port</summary>
			public bool SerialPortNeedsPowerToWork { get; set; }
			/// <summary>For this kind of settings we want to check for newer settings when the PPCC-Client starts and update the value, therefore we need a marker.</summary>
			public bool IsSvzRewritable { get; set; }
			/// <summary>This settings supports auto-detection during login</summary>
			public bool PrinterStatusDetection { get; set; }
			/// <summary>Printer will only be opened if a print task needs to be executed.</summary>
			public bool ConnectOnDemand { get; set; }
			public string PrinterTypeName { get; set; }
			/// <summary>Old name. Use 'UseConnectionsInOrder' instead.</summary>
			[Obsolete("Use 'UseConnectionsInOrder' instead.")]
			public PrinterConnection? Connection { get; set; }
			private PrinterConnection[] useConnectionsInOrder;
			/// <summary>
			/// Migration getter: a legacy single Connection value is moved to the front of the
			/// array and Connection is cleared. For example, Connection=SwitchBox with the array
			/// {Bluetooth, SwitchBox} becomes {SwitchBox, Bluetooth}. Duplicates are dropped and
			/// first-occurrence order is kept.
			/// </summary>
			public PrinterConnection[] UseConnectionsInOrder
			{
				get
				{
					// A null array is also rebuilt here, so the getter never returns null; it
					// returns an empty array when both values are null.
					if (useConnectionsInOrder == null || Connection != null)
					{
						// Migrate 'PrinterConnection? Connection' due to deserialized file or remote setting download
						System.Collections.Generic.List<PrinterConnection> migratedUseConnectionsInOrder = new System.Collections.Generic.List<PrinterConnection>();
						if (Connection != null)
						{
							migratedUseConnectionsInOrder.Add((PrinterConnection)Connection);
							// Clearing Connection stops it from being serialized again and stops
							// the merge from repeating on the next read.
							Connection = null;
						}
						if (useConnectionsInOrder != null)
						{
							foreach (PrinterConnection origConnection in useConnectionsInOrder)
							{
								if (!migratedUseConnectionsInOrder.Contains(origConnection))
								{
									migratedUseConnectionsInOrder.Add(origConnection);
								}
							}
						}
						useConnectionsInOrder = migratedUseConnectionsInOrder.ToArray();
					}
					return useConnectionsInOrder;
				}
				set
				{
					useConnectionsInOrder = value;
				}
			}
		}

		/// <summary>
		/// Configuration section: DeviceUpdate
		/// </summary>
		public class SetDeviceUpdate
		{
			public SetDeviceUpdate()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillDeviceUpdate(this);
                }
			}

			public string PathStorageCard { get { return Config.PathStorageCard; } }
			public string Password { get; set; }
		}

		/// <summary>
		/// Configuration section: GPS
		/// </summary>
		public class SetGPS : ISvzRewritableSetting
		{
			public SetGPS()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillGPS(this);
                }
			}

			public const int DefaultSendPositionIntervalSeconds = 180;

			/// <summary>For read and/or write connection to device</summary>
			public GPSConnection Connection { get; set; }
			/// <summary>The used serial port</summary>
			public string SerialPort { get; set; }
			/// <summary>Connection speed</summary>
			public GpsBaudRate BaudRate { get; set; }
			/// <summary>For some devices this must be true to be able to open the serial port</summary>
			public bool SerialPortNeedsPowerToWork { get; set; }
			/// <summary>When speed sensor value is to high compared to GPS speed to activate emergency braking.</summary>
			public int EmergencyBrakingSpeedReductionKmH { get; set; }
			/// <summary>Required because some firmware-versions inverse vehicle-ignition to fool the GPS device, so it's power is always on.</summary>
			public bool DeviceOnPowerEqualsVehicleIgnition { get; set; }
			/// <summary>Could cause interrupted connection to TCS-Server because GPS position will be used also as current current position</summary>
			public bool SyncDeviceTimeWithGpsTime { get; set; }
			/// <summary>Make tracking.asp GPS lines available via web server</summary>
			public bool LiveView { get; set; }
			/// <summary>Only requests with source IP address part of white list will be allowed to receive all GPS lines.</summary>
			public string LiveViewIpFilterWhiteList { get; set; }
			/// <summary>Duration in seconds between sending positions; values smaller 30 make no sense, because the device sends on stantliy; negative values deactivates periodical sending position</summary>
			public int CurrentPositionSendIntervalSeconds { get; set; }
			/// <summary>For this kind of settings we want to check for newer settings when the PPCC-Client starts and update the value, therefore we need a marker.</summary>
			public bool IsSvzRewritable { get; set; }
		}

		/// <summary>
		/// Configuration section: FTP
		/// </summary>
		public class SetFTP
		{
			public SetFTP()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillFTP(this);
                }
			}
			private FTPConnection[] _useConnectionsInOrder;
			/// <summary>
			/// This getter rewrites the stored array on every read. The first unsupported download
			/// connection is replaced by DirectConnectionFtp, and any later ones are dropped. For
			/// example, {Bluetooth, SwitchBox, ActiveSync} becomes {DirectConnectionFtp,
			/// SwitchBox}.
			/// </summary>
			public FTPConnection[] UseConnectionsInOrder
			{
				get
				{
					System.Collections.Generic.List<FTPConnection> filtered = new System.Collections.Generic.List<FTPConnection>();
					bool downloadConnectionAdded = false;
					// Throws NullReferenceException if the setter was given null.
					foreach (FTPConnection ftp in _useConnectionsInOrder)
					{
						// skip download connections not implemented in mobile client
						if ((ftp == FTPConnection.ActiveSync) ||
							(ftp == FTPConnection.Bluetooth) ||
							(ftp == FTPConnection.USBActiveSync) || 
							(ftp == FTPConnection.USBDirectConnectionFTP))
						{
							// Only the unsupported kinds are collapsed. An explicit
							// DirectConnectionFtp already in the list is kept, so it can appear
							// twice.
							if (!downloadConnectionAdded)
							{
								filtered.Add(FTPConnection.DirectConnectionFtp);
								downloadConnectionAdded = true;
							}
						}
						else
						{
							filtered.Add(ftp);
						}
					}
					_useConnectionsInOrder = filtered.ToArray();
					return _useConnectionsInOrder;
				}
				set
				{
					_useConnectionsInOrder = value;
				}
			}
			public ConnectionDestId DestId { get; set; }
			private SetFtpServer _ftpServer;
			/// <summary>
			/// Created lazily, so callers never get null even if the file omits the element or it
			/// was set to null.
			/// </summary>
			public SetFtpServer FTPServer
			{
				get
				{
					if(_ftpServer == null)
					{
						_ftpServer = new SetFtpServer();
					}
					return _ftpServer;
				}
				set
				{
					_ftpServer = value;
				}
			}

			public class SetFtpServer
			{
				public SetFtpServer()
				{
					FillWithDefault.FillFtpServer(this);
				}

				/// <summary>
				/// An empty password is accepted; only a null one makes the server invalid. Port
				/// must be positive.
				/// </summary>
				public bool Valid
				{
					get { return (!String.IsNullOrEmpty(Server) && !String.IsNullOrEmpty(User) && Password != null && Port > 0); }
				}
				public string Server { get; set; }
				public int Port { get; set; }
				public ServerAuthenticationMode AuthenticationMode { get; set; }
				public string User { get; set; }
				public string Password { get; set; }
				public string CertificateSubjectName { get; set; }
				public ServerCommunicationMode CommunicationMode { get; set; } = ServerCommunicationMode.Https;
			}
		}

		/// <summary>
		/// Configuration section: Remoting
		/// </summary>
		public class SetRemoting
		{
			/// <summary>
			/// Unlike the other sections, defaults are filled here without taking Config.LockObj.
			/// </summary>
			public SetRemoting()
			{
				FillWithDefault.FillRemoting(this);
			}

			public bool ActivateRemotingTcpClientMode { get; set; }
			public string RemotingTcpClientConnectToServer { get; set; }
			public int RemotingTcpClientConnectToPort { get; set; }
			public bool ActivateRemotingTcpServerMode { get; set; }
			public int RemotingTcpServerOpenPortForConnection { get; set; }
			public string RemotingTcpServerAllowConnectionFromIpFilterWhiteList { get; set; }
			public bool ActivateRemotingFtpMode { get; set; }
			public int CheckForRemotingFtpRequestEveryXSeconds { get; set; }
		}

		/// <summary>
		/// Configuration section: Navigation System
		/// </summary>
		public class SetNavigationSystem
		{
			public SetNavigationSystem()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillNavigationSystem(this);
                }
			}

			public bool CreateVirtualGPSDevice { get; set; }
			public int ComPortNumber { get; set; }
		}

		/// <summary>
		/// Configuration section: Drehzahlmesser
		/// </summary>
		public class SetMeasurementSystemList : ISvzRewritableSetting
		{
			/// <summary>
			/// Count, the indexer and GetEnumerator forward to List, so foreach works on this type
			/// directly.
			/// </summary>
			public int Count { get { return List.Count; } }
			public SetMeasurementSystem this[int index] { get { return List[index]; } }
			public void Add(SetMeasurementSystem value)
			{
				List.Add(value);
			}
			public System.Collections.Generic.IEnumerator<SetMeasurementSystem> GetEnumerator()
			{
				return List.GetEnumerator();
			}
			public bool AnyRegisterIsUsed()
			{
				return List.Exists(r => r.Device != MeasurementSystemDevice.None);
			}
			/// <summary>
			/// Items serialize as repeated SetMeasurementSystem elements with no wrapper element.
			/// </summary>
			[XmlElement("SetMeasurementSystem")]
			public System.Collections.Generic.List<SetMeasurementSystem> List { get; set; } = new System.Collections.Generic.List<SetMeasurementSystem>();
            public bool IsSvzRewritable { get; set; }
		}

		public class SetMeasurementSystem
		{
			public SetMeasurementSystem()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillMeasurementSystem(this);
                }
			}
			/// <summary>Data format of data send or received by device</summary>
			public MeasurementSystemDevice Device { get; set; }
			/// <summary>For read and/or write connection to device</summary>
			public MeasurementSystemConnection Connection { get; set; }
			/// <summary>The used serial port</summary>
			public string SerialPort { get; set; }
			/// <summary>For some devices this must be true to be able to open the serial port</summary>
			public bool SerialPortNeedsPowerToWork { get; set; }
			/// <summary>Connection speed</summary>
			public MeasurementSystemBaudRate BaudRate { get; set; }

			/// <summary>Internal, only for debugging.</summary>
			public MSDebugTestSettings DebugTestSettings { get; set; }

			private string _displayName;
			public string DisplayName
			{
				// An empty name falls back to the Device enum name, so assigning "" restores the
				// default name.
				get
				{
					if (!String.IsNullOrEmpty(_displayName))
					{
						return _displayName;
					}
					else
					{
						return Device.ToString();
					}
				}
				set { _displayName = value; }
			}
			/// <summary>Used for persistent store of volume counter values</summary>
			public int Id { get; set; }

			/// <summary>Used for generic network specific drivers</summary>
			public string ConfigurationString { get; set; }
			/// <summary>Used for generic serial port driver</summary>
			public string RegexPattern { get; set; }
		}

		public class MSDebugTestSettings
		{
			public bool DelayResponse { get; set; }
			public int SecondsPer1000l { get; set; }
		}

		/// <summary>
		/// Configuration section: External Box
		/// </summary>
		public class SetExternalBox : ISvzRewritableSetting
		{
			public SetExternalBox()
			{
                lock (Config.LockObj)
                {
                    FillWithDefault.FillExternalBox(this);
                }
			}
			public ExternalBoxDevice Device { get; set; }
			public string SerialPort { get; set; }
			public bool SerialPortNeedsPowerToWork { get; set; }
			public bool IsSvzRewritable { get; set; }
			public ExternalBoxConnection? Connection { get; set; }
			public string ConfigurationString { get; set; }
		}

		#endregion Configuration section classes

		#region private variables

		[NonSerialized]
		private Action<bool> _allowAutoStartOnBootSetExtension;

		/// <summary>
		/// These fields stay null until first access or deserialization. Box, Box2, Printer, GPS,
		/// MeasurementSystem and ExternalBox are never created lazily, so callers must handle null
		/// for those.
		/// </summary>
		bool _allowAutoStartOnBoot;

		SetDevice _device;
		SetFTP _ftp;
		SetRemoting _remoting;
		SetSwitchBox _box;
		SetSwitchBox _box2;
		SetPrinter _printer;
		SetDeviceUpdate _deviceUpdate;
		SetGPS _gps;
		SetNavigationSystem _navigationSystem;
		SetMeasurementSystemList _measurementSystemList;
		SetMeasurementSystem _measurementSystem;
		SetExternalBox _externalBox;

		#endregion properties

		public Settings()
		{
		}

		/// <summary>
		/// To be able to stop setting manager with its watching mechanic and prevent overwriting
		/// settings with default settings.
		/// </summary>
		[XmlIgnore]
		public Action<bool> AllowAutoStartOnBootSetExtension { get { return _allowAutoStartOnBootSetExtension; } set { _allowAutoStartOnBootSetExtension = value; } }
		/// <summary>
		/// The extension is invoked before the field is stored, with the same ordering as the
		/// device id hooks.
		/// </summary>
		public bool AllowAutoStartOnBoot
		{
			get
			{
				return _allowAutoStartOnBoot;
			}
			set
			{
				if (AllowAutoStartOnBootSetExtension != null)
				{
					AllowAutoStartOnBootSetExtension(value);
				}
				_allowAutoStartOnBoot = value;
			}
		}

		/// <summary>
		/// Created on first read under the lock, so concurrent first reads yield the same instance.
		/// </summary>
		public SetDevice Device
		{
			get
			{
				lock(Config.LockObj)
				{
					return _device ?? (_device = new SetDevice());
				}
			}
			set { lock (Config.LockObj) _device = value; }
		}

		public SetFTP FTP
		{
			get
			{
				lock (Config.LockObj)
				{
					return _ftp ?? (_ftp = new SetFTP());
				}
			}
			set { lock (Config.LockObj) _ftp = value; }
		}

		public SetRemoting Remoting
		{
			get
			{
				lock (Config.LockObj)
				{
					return _remoting ?? (_remoting = new SetRemoting());
				}
			}
			set { lock (Config.LockObj) _remoting = value; }
		}

		/// <summary>
		/// Returns null when the file has no Box section; it is never defaulted.
		/// </summary>
		public SetSwitchBox Box
		{
			get { lock (Config.LockObj) return _box; }
			set { lock (Config.LockObj) _box = value; }
		}

		public SetSwitchBox Box2
		{
			get { lock (Config.LockObj) return _box2; }
			set { lock (Config.LockObj) _box2 = value; }
		}

		public SetPrinter Printer
		{
			get { lock (Config.LockObj) return _printer; }
			set { lock (Config.LockObj) _printer = value; }
		}

		public SetDeviceUpdate DeviceUpdate
		{
			get
			{
				lock (Config.LockObj)
				{
					return _deviceUpdate ?? (_deviceUpdate = new SetDeviceUpdate());
				}
			}
			set { lock (Config.LockObj) _deviceUpdate = value; }
		}


		/// <summary>
		/// Returns null when not configured, unlike Device or FTP.
		/// </summary>
		public SetGPS GPS
		{
			get
			{
				lock (Config.LockObj)
				{
					return _gps;
				}
			}
			set { lock (Config.LockObj) _gps = value; }
		}

		public SetNavigationSystem NavigationSystem
		{
			get
			{
				lock (Config.LockObj)
				{
					return _navigationSystem ?? (_navigationSystem = new SetNavigationSystem());
				}
			}
			set { lock (Config.LockObj) _navigationSystem = value; }
		}

		/// <summary>
		/// Legacy migration: the single MeasurementSystem is copied into an empty list on read. The
		/// same instance then lives in both places.
		/// </summary>
		public SetMeasurementSystemList MeasurementSystemList
		{
			get
			{
				lock (Config.LockObj)
				{
					if (_measurementSystemList == null)
					{
						_measurementSystemList = new SetMeasurementSystemList();
					}

					/*
					 * add old _measurementSystem to _measurementSystemList. This handles migration from one to multiple
					 * instance case (List<>).
					 * It also fills the (old) static class with default values if no (new) _measurementSystemList value exists in
					 * configuration file.
					 * ATTENTION: This might be a problem when using new configuration file and but old backup or remote setting download!
					 */
					if (_measurementSystemList.Count == 0 && _measurementSystem != null)
					{
						_measurementSystemList.Add(_measurementSystem);
					}

					return _measurementSystemList;
				}
			}
			set { lock (Config.LockObj) _measurementSystemList = value; }
		}

		/// <summary>
		/// Returns null when no register has the id. Registers sharing an id return the first one.
		/// </summary>
		public SetMeasurementSystem GetRegister(int registerId)
		{
			return MeasurementSystemList.List.Find(a => a.Id == registerId);
		}

		public SetMeasurementSystem MeasurementSystem
		{
			get { lock (Config.LockObj) return _measurementSystem; }
			set { lock (Config.LockObj) _measurementSystem = value; }
		}
		public SetExternalBox ExternalBox
		{
			get { lock (Config.LockObj) return _externalBox; }
			set { lock (Config.LockObj) _externalBox = value; }
		}

		/// <summary>
		/// Reading UseConnectionsInOrder runs the printer migration getter as a side effect.
		/// </summary>
		public bool IsPrintingDoneViaRegister()
		{
			if (Printer != null && Array.IndexOf(Printer.UseConnectionsInOrder, PrinterConnection.MeasuringSystem) >= 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always returns the total register count; registerId is not used.
		/// </summary>
		public int GetUpperBoundNumberOfRegistersUsingTheSameConnection(int registerId)
		{
			return MeasurementSystemList.Count;
		}
	}
}
