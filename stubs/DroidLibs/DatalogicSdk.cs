// Stands in for the Datalogic device SDK (Com.Datalogic.Device, Com.Datalogic.Decode): scanner properties kept
// by the barcode manager. The host's scan engine is an imager: once the app has stored the intent wedge, a code read
// (AppHost.Scan, the trigger) is broadcast as the wedge is set to.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Com.Datalogic.Device
{
    public static class ErrorManager
    {
        public static bool ExceptionsEnabled { get; private set; }

        public static void EnableExceptions(bool enable) => ExceptionsEnabled = enable;
    }
}

namespace Com.Datalogic.Device.Info
{
    public sealed class BarcodeScannerType
    {
        private readonly string _name;
        private BarcodeScannerType(string name) { _name = name; }

        public static readonly BarcodeScannerType None = new BarcodeScannerType("NONE");
        public static readonly BarcodeScannerType Imager = new BarcodeScannerType("IMAGER");

        public override string ToString() => _name;
    }

    public static class SYSTEM
    {
        /// <summary>The device's scan engine.</summary>
        public static BarcodeScannerType BarcodeScannerType => BarcodeScannerType.Imager;
    }
}

namespace Com.Datalogic.Decode
{
    public enum IntentDeliveryMode { StartActivity = 0, StartService = 1, Broadcast = 2 }

    /// <summary>The scan engine's settings, as last stored.</summary>
    public class BarcodeManager
    {
        internal Dictionary<string, object> Settings { get; } = new Dictionary<string, object>();
    }
}

namespace Com.Datalogic.Decode.Configuration
{
    public class Property<T>
    {
        internal Property(string key) { Key = key; }
        internal string Key { get; }
        internal bool Changed { get; private set; }
        public T Get() => Value;
        public void Set(T value) { Value = value; Changed = true; }
        internal T Value { get; set; }
    }

    public class KeyboardWedge
    {
        public Property<bool> Enable { get; } = new Property<bool>("KeyboardWedge.Enable");
    }

    public class IntentWedge
    {
        public Property<bool> Enable { get; } = new Property<bool>("IntentWedge.Enable");
        public Property<string> Action { get; } = new Property<string>("IntentWedge.Action");
        public Property<string> Category { get; } = new Property<string>("IntentWedge.Category");
        public Property<IntentDeliveryMode> DeliveryMode { get; } = new Property<IntentDeliveryMode>("IntentWedge.DeliveryMode");
    }

    public class ScannerProperties
    {
        public KeyboardWedge KeyboardWedge { get; } = new KeyboardWedge();
        public IntentWedge IntentWedge { get; } = new IntentWedge();

        /// <summary>The manager's current settings, to be changed and stored back.</summary>
        public static ScannerProperties Edit(BarcodeManager manager)
        {
            var props = new ScannerProperties();
            foreach (var p in props.All())
            {
                if (manager.Settings.TryGetValue(p.key, out var value)) p.load(value);
            }
            return props;
        }

        /// <summary>Writes the changed settings to the manager; 0 on success.</summary>
        public int Store(BarcodeManager manager, bool save)
        {
            foreach (var p in All())
            {
                if (p.changed) manager.Settings[p.key] = p.value;
            }
            AppHost.Scanner = code => Read(manager, code);
            return 0;
        }

        /// <summary>A code read by the engine: with the intent wedge on, broadcast with its action, category and the code.</summary>
        private static void Read(BarcodeManager manager, string code)
        {
            var wedge = Edit(manager).IntentWedge;
            if (!wedge.Enable.Get() || wedge.DeliveryMode.Get() != IntentDeliveryMode.Broadcast) return;
            var intent = new Intent(wedge.Action.Get());
            if (wedge.Category.Get() is { } category) intent.AddCategory(category);
            intent.PutExtra("com.datalogic.decode.intentwedge.barcode_string", code);
            AppHost.Application.SendBroadcast(intent);
        }

        private IEnumerable<(string key, bool changed, object value, System.Action<object> load)> All()
        {
            yield return Entry(KeyboardWedge.Enable);
            yield return Entry(IntentWedge.Enable);
            yield return Entry(IntentWedge.Action);
            yield return Entry(IntentWedge.Category);
            yield return Entry(IntentWedge.DeliveryMode);
        }

        private static (string, bool, object, System.Action<object>) Entry<T>(Property<T> p)
            => (p.Key, p.Changed, p.Value, v => p.Value = (T)v);
    }
}
