/*
 * Exposes the app's GPS, server connection and register states from the static PpccStates as
 * bindable properties, plus an unread message flag that is set from outside. The constructor
 * subscribes to the PpccStates change events and then copies the current values, so the properties
 * start in sync without waiting for a first event. Setters ignore unchanged values, and change
 * notifications are posted to the UI thread.
 */
using System.ComponentModel;
using DortaRia.Common.GlobalSettings;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.ViewContracts
{
    public class ViewableAppStates : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _gpsSignalAvailable;
        private bool _connectedToServer;
        private bool _unreadMessagesAvailable;
        private PpccStates.RegisterConnectionState _registerState;

        public ViewableAppStates()
        {
            PpccStates.OnGpsSignalAvailableChanged += () =>
            {
                GpsSignalAvailable = PpccStates.GpsSignalAvailable;
            };

            PpccStates.OnConnectedToServerChanged += () =>
            {
                ConnectedToServer = PpccStates.ConnectedToServer;
            };

            PpccStates.OnRegisterStateChanged += () =>
            {
                RegisterState = PpccStates.RegisterState;
            };

            GpsSignalAvailable = PpccStates.GpsSignalAvailable;
            ConnectedToServer = PpccStates.ConnectedToServer;
            RegisterState = PpccStates.RegisterState;
        }

        public bool GpsSignalAvailable
        {
            get => _gpsSignalAvailable;
            set
            {
                if (_gpsSignalAvailable == value)
                    return;

                _gpsSignalAvailable = value;
                OnPropertyChanged(nameof(GpsSignalAvailable));
            }
        }

        /// <summary>
        /// Read from configuration on each access and never announced through PropertyChanged.
        /// </summary>
        public bool ShowGpsSignalAvailable => Config.Settings.GPS.Connection != GPSConnection.None;

        public bool ConnectedToServer {
            get => _connectedToServer;
            set {
                if (_connectedToServer == value)
                    return;

                _connectedToServer = value;
                OnPropertyChanged(nameof(ConnectedToServer));
            }
        }
        public bool UnreadMessagesAvailable {
            get => _unreadMessagesAvailable;
            set {
                if (_unreadMessagesAvailable == value)
                    return;

                _unreadMessagesAvailable = value;
                OnPropertyChanged(nameof(UnreadMessagesAvailable));
            }
        }
        public PpccStates.RegisterConnectionState RegisterState {
            get => _registerState;
            set {
                if (_registerState == value)
                    return;

                _registerState = value;
                OnPropertyChanged();
                // ShowRegisterConnectionState is derived from RegisterState, so its change is
                // announced along with it.
                OnPropertyChanged(nameof(ShowRegisterConnectionState));
            }
        }

        public bool ShowRegisterConnectionState => RegisterState != PpccStates.RegisterConnectionState.Success;

        private void OnPropertyChanged(string propertyName = null)
        {
            // The handler is captured before posting, and nothing is posted when there are no
            // listeners.
            var handler = PropertyChanged;
            if (handler != null)
                UI.RunOnUiThread(() => handler(this, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
