/*
 * Holds app-wide connection flags for the GPS signal, the server connection and the
 * measuring-system registers as static properties. Each property raises its change event only when
 * its value actually changes. Init resets all flags and seeds an Unknown entry for each configured
 * register that has a device. UpdateRegisterState, called by EventManager.SendEvent for every
 * EventMeasuringSystemStatus, merges the per-register states into the overall RegisterState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core
{
    public class PpccStates
    {
        private static bool _gpsSignalAvailable;

        /// <summary>
        /// This stays Invisible until Init finds at least one register with a device, and while it
        /// is Invisible every register update is ignored.
        /// </summary>
        private static RegisterConnectionState _registerState = RegisterConnectionState.Invisible;
        /// <summary>
        /// State of each register, keyed by register id. Init seeds only configured registers, but
        /// an update for any other MSysId adds a new entry.
        /// </summary>
        private static readonly Dictionary<int, RegisterConnectionState> RegisterStates = new Dictionary<int, RegisterConnectionState>();

        private static bool _connectedToServer;

        public enum RegisterConnectionState
        {
            Invisible,
            Unknown,
            Connected,
            Disconnected,
            PartsConnected,
            // Names the app also uses for these values.
            Success = Connected,
            /// <summary>
            /// An alias has the same underlying value as its target, so a comparison cannot tell
            /// PartiallyConnected from PartsConnected.
            /// </summary>
            PartiallyConnected = PartsConnected,
            RegisterNotChecked = Invisible
        }

        public static event Action OnGpsSignalAvailableChanged;

        public static event Action OnConnectedToServerChanged;

        public static event Action OnRegisterStateChanged;

        public static void Init()
        {
            // Going through the setters raises a change event for each flag that was not already
            // at its reset value.
            GpsSignalAvailable = false;
            ConnectedToServer = false;
            RegisterState = RegisterConnectionState.Invisible;

            RegisterStates.Clear();
            // Registers with device None are left out, so they never count against the overall
            // state.
            foreach (var register in Config.Settings.MeasurementSystemList.List.Where(r => r.Device != MeasurementSystemDevice.None))
            {
                // This is set on every pass of the loop, but the setter raises
                // OnRegisterStateChanged only on the first change.
                RegisterState = RegisterConnectionState.Unknown;
                RegisterStates[register.Id] = RegisterConnectionState.Unknown;
            }
        }

        public static bool GpsSignalAvailable
        {
            get => _gpsSignalAvailable;
            set
            {
                if (_gpsSignalAvailable == value) return;

                _gpsSignalAvailable = value;
                OnGpsSignalAvailableChanged?.Invoke();
            }
        }

        public static RegisterConnectionState RegisterState
        {
            get => _registerState;
            private set
            {
                if (_registerState == value) return;

                _registerState = value;
                OnRegisterStateChanged?.Invoke();
            }
        }

        public static void UpdateRegisterState(EventMeasuringSystemStatus ppccEvent)
        {
            // Also true before Init has run, because the field starts as Invisible.
            if (RegisterState == RegisterConnectionState.Invisible)
                return;

            RegisterStates[ppccEvent.MSysId] = GetRegisterConnectionState(ppccEvent.Status);

            // Unknown and Disconnected both count as not connected. For example, register 1
            // Connected and register 2 Unknown gives PartsConnected, and two registers at Stop
            // give Disconnected.
            if (RegisterStates.Values.All(s => s == RegisterConnectionState.Connected))
                RegisterState = RegisterConnectionState.Connected;
            else if (RegisterStates.Values.Any(s => s == RegisterConnectionState.Connected))
                RegisterState = RegisterConnectionState.PartsConnected;
            else
                RegisterState = RegisterConnectionState.Disconnected;
        }

        private static RegisterConnectionState GetRegisterConnectionState(StatusMeasuringSystem status)
        {
            // Stop maps to Disconnected; Ready, Measurement and MeasurementPause map to Connected;
            // every other status maps to Unknown.
            switch (status)
            {
                case StatusMeasuringSystem.Stop:
                    return RegisterConnectionState.Disconnected;
                case StatusMeasuringSystem.Ready:
                case StatusMeasuringSystem.Measurement:
                case StatusMeasuringSystem.MeasurementPause:
                    return RegisterConnectionState.Connected;
                default:
                    return RegisterConnectionState.Unknown;
            }
        }

        public static bool ConnectedToServer
        {
            get => _connectedToServer;
            set
            {
                if (_connectedToServer == value) return;

                _connectedToServer = value;
                OnConnectedToServerChanged?.Invoke();
            }
        }
    }
}
