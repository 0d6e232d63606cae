/*
 * Starts or stops light-sensor monitoring in response to two custom broadcast actions. SET obtains
 * a LightSensorListener with the dark and light thresholds from the settings and registers it for
 * the default light sensor; UNSET unregisters it. The manager, sensor and listener are static so a
 * later UNSET reaches the listener a previous SET registered.
 */
using Android.Content;
using Android.Hardware;
using DortaRia.Core;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    [BroadcastReceiver(Exported = true)]
    public class BrightnessSensorChangeBroadcastReceiver : BroadcastReceiver
    {
        public const string ACTION_LIGHT_SENSOR_SET = "lightsensorset";
        public const string ACTION_LIGHT_SENSOR_UNSET = "lightsensorunset";

        private static Sensor _brightnessSensor;
        private static SensorManager _sensorManager;
        private static LightSensorListener _lightListener;

        public override void OnReceive(Context context, Intent intent)
        {
            // Without a resolvable work context the thresholds cannot be read, so both actions are
            // dropped.
            if (!UI.TryResolve(out IWorkContext wc))
                return;

            _sensorManager ??= (SensorManager)context.GetSystemService(Context.SensorService);
            _brightnessSensor ??= _sensorManager.GetDefaultSensor(SensorType.Light);

            switch (intent.Action)
            {
                case ACTION_LIGHT_SENSOR_SET:
                    _lightListener = LightSensorListener.GetInstance(context,
                        wc.DB.svz.BrightnessSensorDarkThreshold, wc.DB.svz.BrightnessSensorLightThreshold);
                    if (_sensorManager != null && _lightListener != null)
                        _sensorManager.RegisterListener(_lightListener, _brightnessSensor, SensorDelay.Normal);
                    break;
                case ACTION_LIGHT_SENSOR_UNSET:
                    if (_sensorManager != null && _lightListener != null)
                        _sensorManager.UnregisterListener(_lightListener);
                    // Cleared even when unregistering was skipped, so the next SET fetches the
                    // listener again.
                    _lightListener = null;
                    break;
            }
        }
    }

}
