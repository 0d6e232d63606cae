/*
 * Switches between day and night themes from ambient light readings, using two thresholds and an
 * eight-second hold. Each light-sensor event stores its lux value on SettingsViewModel. It then
 * checks whether the UI mode manager is in car mode, which this code treats as night mode. Bright
 * or dark readings must persist before a sunrise or sunset intent is broadcast. Two pending
 * timestamps carry that state between events, and GetInstance hands out one shared instance.
 */
using Android.Content.Res;
using Android.Hardware;
using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewModels;
using DortaRia.Mobile.Ppcc.Droid.Helpers;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    public class LightSensorListener : Java.Lang.Object, ISensorEventListener
    {
        #region Properties

        private static LightSensorListener _instance;
        private readonly Android.App.UiModeManager _manager;
        private const int DefaultDarkThreshold = 2;
        private const int DefaultLightThreshold = 20;

        private int _darkThreshold;
        private int _lightThreshold;

        /// <summary>
        /// A stored 0 falls back to the default, so passing 0 to GetInstance uses 2 lux for dark
        /// and 20 lux for light. Readings between the two thresholds never start a switch.
        /// </summary>
        private int DarkThreshold
        {
            get => _darkThreshold != 0 ? _darkThreshold : DefaultDarkThreshold;
            set => _darkThreshold = value;
        }

        private int LightThreshold
        {
            get => _lightThreshold != 0 ? _lightThreshold : DefaultLightThreshold;
            set => _lightThreshold = value;
        }

        /// <summary>
        /// Time when the current run of bright (or dark) readings began; null when no switch is
        /// pending.
        /// </summary>
        private DateTime? _pendingLightChange;
        private DateTime? _pendingDarkChange;

        #endregion Properties

        #region Constructors

        private LightSensorListener(Android.Content.Context c, int darkThresh, int lightThresh)
        {
            // The instance registers itself here. Later GetInstance calls return this first
            // instance with its first context and thresholds and ignore new arguments.
            _instance = this;
            _manager = (Android.App.UiModeManager)c.GetSystemService(Android.Content.Context.UiModeService);
            DarkThreshold = darkThresh;
            LightThreshold = lightThresh;
        }

        public static LightSensorListener GetInstance(Android.Content.Context c, int darkThresh, int lightThresh)
        {
            return _instance ?? new LightSensorListener(c, darkThresh, lightThresh);
        }

        #endregion Constructors

        #region Methods

        public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
        {
            var t = sensor.Type;
        }

        public void OnSensorChanged(SensorEvent e)
        {
            if (e.Sensor.Type != SensorType.Light)
                return;

            var ctx = Android.App.Application.Context;
            // The light sensor reports illuminance in lux as its first value.
            float lux = e.Values[0];
            SettingsViewModel.Lux = lux;

            if (_manager.CurrentModeType == UiMode.TypeCar)
            {
                // A switch fires only on a reading that arrives more than 8 s after the first
                // bright one. For example, 25 lux at 0 s and 30 lux at 9 s broadcast on the second
                // reading. A reading of 10 lux at 5 s would reset the timer.
                if (lux >= LightThreshold) // Bright enough
                {
                    _pendingDarkChange = null;
                    if (_pendingLightChange == null)
                    {
                        _pendingLightChange = DateTime.Now;
                    }
                    else if (_pendingLightChange.Value.AddSeconds(8) < DateTime.Now)
                    {
                        _pendingLightChange = null;
                        Android.Content.Intent sensorIntent = IntentHelper.CreateWithPackage("themesunrise");
                        Log.Event("Day Mode Enable (Sensor-Based)");
                        ctx.SendBroadcast(sensorIntent);
                    }
                }
                else // Still dark
                {
                    if (_pendingLightChange != null)
                        _pendingLightChange = null;
                }
                // Car mode returns here, so the dark check below runs only outside car mode.
                return;
            }
            // Normal or Daymode
            if (lux <= DarkThreshold) // Slightly dark
            {
                _pendingLightChange = null;
                if (_pendingDarkChange == null)
                {
                    _pendingDarkChange = DateTime.Now;
                }
                else if (_pendingDarkChange.Value.AddSeconds(8) < DateTime.Now)
                {
                    _pendingDarkChange = null;
                    Android.Content.Intent sensorIntent = IntentHelper.CreateWithPackage("themesunset");
                    Log.Event("Night Mode Enable (Sensor-Based)");
                    ctx.SendBroadcast(sensorIntent);
                }
            }
            else // Bright enough
            {
                if (_pendingDarkChange != null)
                    _pendingDarkChange = null;
            }
        }
        #endregion Methods
    }
}
