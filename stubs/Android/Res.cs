// Stands in for Mono.Android's Android.Content.Res and Android.Util (plain host stand-in): resource ids mapped to
// names through the generated designer class, values read from res/values*/*.xml, layout attributes read from
// the layout XML. Written from the app's calls.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android
{
    /// <summary>Framework resource ids the app names.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332, Content = 16908290, Custom = 16908331, Button1 = 16908313, Button2 = 16908314, Button3 = 16908315,
                List = 16908298, Text1 = 16908308, Text2 = 16908309, Message = 16908299, Title = 16908310, Empty = 16908292;
        }
        public sealed class Color
        {
            public const int Transparent = 17170445, White = 17170443, Black = 17170444;
        }
        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043, SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049, SimpleDropDownItem1Line = 17367050;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string Camera = "android.permission.CAMERA", AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION",
                AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION", AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION",
                WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE", ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE",
                PostNotifications = "android.permission.POST_NOTIFICATIONS", Bluetooth = "android.permission.BLUETOOTH";
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Maps resource ids to (type, name) and back, and finds resource files. Ids come from the generated class
    /// <c>_Microsoft.Android.Resource.Designer.Resource</c> (found among loaded assemblies or loaded by name),
    /// from <see cref="Register(Type)"/> for classes of the same shape, or from <see cref="Register(string,string,int)"/>.
    /// Files lie under <see cref="Root"/> as &lt;type&gt;/&lt;name&gt;.xml (values as values*/*.xml).
    /// </summary>
    public static class ResourceTable
    {
        const string DesignerType = "_Microsoft.Android.Resource.Designer.Resource", DesignerAssembly = "_Microsoft.Android.Resource.Designer";
        static readonly object gate = new();
        static readonly Dictionary<(string Type, string Name), int> ids = new();
        static readonly Dictionary<int, (string Type, string Name)> names = new();
        static readonly Dictionary<string, Dictionary<(string, string), XElement>> values = new();
        static bool designerLoaded, loadTried;
        static int nextId = 0x7f990000;

        static ResourceTable()
        {
            Register(typeof(Android.Resource), "android:");
        }

        /// <summary>The folder holding layout/, menu/, values/ … Defaults to AppContext.BaseDirectory/res.</summary>
        public static string Root { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "res");

        static readonly Dictionary<string, string> typeNames = new()
        {
            ["Attribute"] = "attr", ["Dimension"] = "dimen", ["Animation"] = "anim", ["Boolean"] = "bool"
        };

        public static void Register(string type, string name, int id)
        {
            lock (gate) { ids[(type, name)] = id; names[id] = (type, name); }
        }

        /// <summary>Registers every int constant or static field of the nested classes (Layout, Id, String …).</summary>
        public static void Register(Type resourceClass) => Register(resourceClass, "");

        static void Register(Type resourceClass, string prefix)
        {
            foreach (var nested in resourceClass.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (nested.Name == "Styleable") continue;
                var type = typeNames.TryGetValue(nested.Name, out var t) ? t : nested.Name.ToLowerInvariant();
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    Register(type, prefix.Length == 0 ? f.Name : prefix + f.Name.ToLowerInvariant(), (int)f.GetValue(null));
            }
        }

        static void LoadDesigner()
        {
            if (designerLoaded) return;
            var t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(DesignerType, false)).FirstOrDefault(x => x != null);
            if (t == null && !loadTried)
            {
                loadTried = true;
                try { t = Assembly.Load(DesignerAssembly).GetType(DesignerType, false); } catch (Exception) { }
            }
            if (t == null) return;
            designerLoaded = true;
            lock (gate)
            {
                var own = ids.ToList();
                Register(t, "");
                foreach (var kv in own) Register(kv.Key.Type, kv.Key.Name, kv.Value);
            }
        }

        /// <summary>The id of a resource, or 0 when unknown.</summary>
        public static int GetId(string type, string name)
        {
            lock (gate) if (ids.TryGetValue((type, name), out var id)) return id;
            LoadDesigner();
            lock (gate) return ids.TryGetValue((type, name), out var id) ? id : 0;
        }

        /// <summary>The id of a name a layout declares with @+id; a new one when no class names it.</summary>
        public static int GetOrAddId(string type, string name)
        {
            var id = GetId(type, name);
            if (id != 0) return id;
            lock (gate) { id = Interlocked.Increment(ref nextId); Register(type, name, id); return id; }
        }

        public static bool TryGetName(int id, out string type, out string name)
        {
            (string, string) entry;
            bool found;
            lock (gate) found = names.TryGetValue(id, out entry);
            if (!found) { LoadDesigner(); lock (gate) found = names.TryGetValue(id, out entry); }
            (type, name) = found ? entry : (null, null);
            return found;
        }

        public static string GetName(int id) => TryGetName(id, out _, out var name) ? name : null;

        /// <summary>Resolves "@type/name", "@+id/name" or "@android:type/name" to an id; 0 when the value is no reference.</summary>
        public static int Resolve(string reference)
        {
            var m = Regex.Match(reference ?? "", @"^@(\+)?(android:)?([a-z]+)/(.+)$");
            if (!m.Success) return 0;
            var name = m.Groups[2].Value + m.Groups[4].Value;
            return m.Groups[1].Success ? GetOrAddId(m.Groups[3].Value, name) : GetId(m.Groups[3].Value, name);
        }

        /// <summary>The XML file of a layout, menu, drawable … id, or null.</summary>
        public static string FindFile(int id)
        {
            if (!TryGetName(id, out var type, out var name)) return null;
            var path = System.IO.Path.Combine(Root, type, name + ".xml");
            if (File.Exists(path)) return path;
            var dir = System.IO.Path.Combine(Root, type);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
        }

        /// <summary>The element of a value resource (&lt;string name=…&gt;, &lt;color …&gt;), language folder first.</summary>
        internal static XElement GetValue(string type, string name, string language)
        {
            Dictionary<(string, string), XElement> table;
            lock (gate)
                if (!values.TryGetValue(language ?? "", out table))
                    values[language ?? ""] = table = LoadValues(language);
            return table.TryGetValue((type, name), out var e) ? e : null;
        }

        static Dictionary<(string, string), XElement> LoadValues(string language)
        {
            var table = new Dictionary<(string, string), XElement>();
            foreach (var folder in new[] { "values", string.IsNullOrEmpty(language) ? null : "values-" + language })
            {
                var dir = folder == null ? null : System.IO.Path.Combine(Root, folder);
                if (dir == null || !Directory.Exists(dir)) continue;
                foreach (var file in Directory.GetFiles(dir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var type = e.Name.LocalName switch { "item" => (string)e.Attribute("type") ?? "item", "string-array" => "array", "integer-array" => "array", var n => n };
                        if (e.Attribute("name") is { } key) table[(type, key.Value)] = e;
                    }
            }
            return table;
        }

        internal static void ClearValues() { lock (gate) values.Clear(); }
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    [Flags]
    public enum UiMode { TypeUndefined = 0, TypeNormal = 1, TypeDesk = 2, TypeCar = 3, TypeTelevision = 4, TypeMask = 15, NightNo = 16, NightYes = 32, NightMask = 48 }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }
        public Configuration(Configuration other) { SetTo(other); }
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
        public float FontScale { get; set; } = 1f;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;
        public int ScreenWidthDp { get; set; } = 800;
        public int ScreenHeightDp { get; set; } = 1280;
        public int DensityDpi { get; set; } = 160;
        public void SetLocale(Java.Util.Locale locale) => Locale = locale;
        public void SetTo(Configuration o) { Locale = o.Locale; FontScale = o.FontScale; Orientation = o.Orientation; UiMode = o.UiMode; ScreenWidthDp = o.ScreenWidthDp; ScreenHeightDp = o.ScreenHeightDp; DensityDpi = o.DensityDpi; }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int defaultColor) { DefaultColor = defaultColor; }
        public int DefaultColor { get; }
        public static ColorStateList ValueOf(Color color) => new ColorStateList(color.ToArgb());
    }

    /// <summary>The app's resources: values from res/values*, files from res/&lt;type&gt;.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new();
        public Configuration Configuration { get; } = new();
        public DisplayMetrics DisplayMetrics { get; } = new();

        /// <summary>
        /// The metrics argument is ignored in this stub and only the configuration is copied,
        /// whereas Android's updateConfiguration also applies non-null display metrics.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config != null && config != Configuration) Configuration.SetTo(config);
        }

        XElement Value(string type, int id)
        {
            if (!ResourceTable.TryGetName(id, out var t, out var name)) throw new NotFoundException($"Resource ID #0x{id:x}");
            return ResourceTable.GetValue(type, name, Configuration.Locale?.Language)
                ?? throw new NotFoundException($"{type} resource {t}/{name} not found in {ResourceTable.Root}");
        }

        static string Unescape(string s) => Regex.Replace(s.Trim().Trim('"'), @"\\(.)", m => m.Groups[1].Value switch { "n" => "\n", "t" => "\t", var c => c });

        string Text(XElement e) => e.Value.StartsWith("@") ? GetString(ResourceTable.Resolve(e.Value)) : Unescape(e.Value);

        public string GetString(int id) => Text(Value("string", id));
        public string GetText(int id) => GetString(id);

        /// <summary>Formats with Java-style placeholders (%s, %d, %1$s …).</summary>
        public string GetString(int id, params Java.Lang.Object[] args)
        {
            int next = 0;
            // Each argument is turned into text with ToString before formatting, so width,
            // precision and flags are dropped: %.2f with 3.14159 gives the full digits here,
            // unlike Android's String.format, which gives 3.14.
            var format = Regex.Replace(GetString(id).Replace("{", "{{").Replace("}", "}}"), @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.\d+)?([sdfx%])",
                m => m.Groups[2].Value == "%" ? "%" : "{" + (m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++) + "}");
            return string.Format(CultureInfo.CurrentCulture, format, args.Select(a => (object)a?.ToString()).ToArray());
        }

        public string[] GetStringArray(int id) => Value("array", id).Elements().Select(Text).ToArray();
        public bool GetBoolean(int id) => bool.Parse(Value("bool", id).Value.Trim());
        public int GetInteger(int id) => int.Parse(Value("integer", id).Value.Trim(), CultureInfo.InvariantCulture);

        public Color GetColor(int id) => new Color(ColorValue(id));
        /// <summary>
        /// The theme is ignored in this stub, whereas Android uses it to resolve theme attributes
        /// that the color refers to.
        /// </summary>
        public Color GetColor(int id, Theme theme) => GetColor(id);
        public ColorStateList GetColorStateList(int id) => new ColorStateList(ColorValue(id));
        public ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);

        internal int ColorValue(int id)
        {
            if (id == Android.Resource.Color.Transparent) return 0;
            if (id == Android.Resource.Color.White) return unchecked((int)0xFFFFFFFF);
            if (id == Android.Resource.Color.Black) return unchecked((int)0xFF000000);
            var v = Value("color", id).Value.Trim();
            return v.StartsWith("@") ? ColorValue(ResourceTable.Resolve(v)) : Color.ParseColor(v).ToArgb();
        }

        public float GetDimension(int id) => ParseDimension(Value("dimen", id).Value, DisplayMetrics);
        /// <summary>
        /// Rounds to the nearest pixel, so 0.4px gives 0 here, whereas Android's
        /// getDimensionPixelSize turns any non-zero size into at least one pixel.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        internal static float ParseDimension(string value, DisplayMetrics metrics)
        {
            var m = Regex.Match(value.Trim(), @"^(-?[\d.]+)\s*([a-z]*)$");
            if (!m.Success) return 0;
            var n = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            // Only dp, dip and sp are converted here, while px, pt, in and mm fall to the last arm
            // and return the bare number; Android converts pt, in and mm through the display
            // metrics.
            return m.Groups[2].Value switch
            {
                "dp" or "dip" => TypedValue.ApplyDimension(ComplexUnitType.Dip, n, metrics),
                "sp" => TypedValue.ApplyDimension(ComplexUnitType.Sp, n, metrics),
                _ => n
            };
        }

        public Drawable GetDrawable(int id) => Drawable.FromResource(id);
        /// <summary>
        /// The theme is ignored in this stub, unlike Android, which resolves theme attributes in
        /// the drawable with it.
        /// </summary>
        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

        public Stream OpenRawResource(int id) => ResourceTable.FindFile(id) is { } f ? File.OpenRead(f) : throw new NotFoundException($"Resource ID #0x{id:x}");

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var m = Regex.Match(name ?? "", @"^(?:[\w.]+:)?(?:([a-z]+)/)?(.+)$");
            return ResourceTable.GetId(m.Groups[1].Success ? m.Groups[1].Value : defType, m.Groups[2].Value);
        }

        public string GetResourceEntryName(int id) => ResourceTable.TryGetName(id, out _, out var n) ? n : throw new NotFoundException($"Resource ID #0x{id:x}");
        public string GetResourceTypeName(int id) => ResourceTable.TryGetName(id, out var t, out _) ? t : throw new NotFoundException($"Resource ID #0x{id:x}");
        public string GetResourceName(int id) => Android.App.AppHost.PackageName + ":" + GetResourceTypeName(id) + "/" + GetResourceEntryName(id);

        public Theme NewTheme() => new Theme();

        public class Theme : Java.Lang.Object
        {
            /// <summary>
            /// Applying a style does nothing in this stub, unlike Android, which adds the style's
            /// attribute values to the theme.
            /// </summary>
            public void ApplyStyle(int resId, bool force) { }
            /// <summary>
            /// Always false in this stub, so no theme attribute is ever found and outValue is left
            /// as it was; Android fills outValue and returns true when the theme defines the
            /// attribute.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    /// <summary>The values of a styleable's attributes read from a layout element's attributes.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources resources;
        readonly string[] raw;

        internal TypedArray(Resources resources, IAttributeSet set, int[] attrs)
        {
            this.resources = resources;
            raw = (attrs ?? Array.Empty<int>()).Select(a => set == null || ResourceTable.GetName(a) is not { } name ? null : set.GetAttributeValue(null, name.Replace("android:", ""))).ToArray();
        }

        public int Length() => raw.Length;
        public int IndexCount => raw.Count(r => r != null);
        /// <summary>The attribute index of the i-th attribute that has a value.</summary>
        public int GetIndex(int at) => raw.Select((r, i) => (r, i)).Where(x => x.r != null).ElementAt(at).i;
        public bool HasValue(int index) => index < raw.Length && raw[index] != null;

        string Raw(int index) => HasValue(index) ? raw[index] : null;
        public string GetString(int index) => Raw(index) is { } v ? (v.StartsWith("@string/") ? resources.GetString(ResourceTable.Resolve(v)) : v) : null;
        public string GetText(int index) => GetString(index);
        public bool GetBoolean(int index, bool defValue) => Raw(index) is { } v ? v == "true" : defValue;
        public int GetInt(int index, int defValue) => Raw(index) is { } v && int.TryParse(v, out var i) ? i : defValue;
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public float GetFloat(int index, float defValue) => Raw(index) is { } v && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defValue;
        public int GetResourceId(int index, int defValue) => Raw(index) is { } v && ResourceTable.Resolve(v) is var id && id != 0 ? id : defValue;
        public float GetDimension(int index, float defValue) => Raw(index) is { } v ? (v.StartsWith("@") ? resources.GetDimension(ResourceTable.Resolve(v)) : Resources.ParseDimension(v, resources.DisplayMetrics)) : defValue;
        public int GetDimensionPixelSize(int index, int defValue) => HasValue(index) ? (int)Math.Round(GetDimension(index, defValue)) : defValue;
        public int GetColor(int index, int defValue) => Raw(index) is { } v ? (v.StartsWith("@") ? resources.ColorValue(ResourceTable.Resolve(v)) : Color.ParseColor(v).ToArgb()) : defValue;
        /// <summary>
        /// An empty body in this stub; Android hands the array back to a pool, after which it must
        /// not be used.
        /// </summary>
        public void Recycle() { }
    }
}

namespace Android.Util
{
    /// <summary>The attributes of one layout element.</summary>
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeNamespace(int index);
        string GetAttributeValue(int index);
        /// <summary>A null namespace matches the local name in any namespace (android:, local:, app: …).</summary>
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeResourceValue(string namespaceUri, string name, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string name, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string name, int defaultValue);
        string IdAttribute { get; }
        string PositionDescription { get; }
    }

    /// <summary>An <see cref="IAttributeSet"/> over the attributes of an XML element.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android", AutoNamespace = "http://schemas.android.com/apk/res-auto";
        readonly XAttribute[] attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public XElement Element { get; }
        public int AttributeCount => attributes.Length;
        public string GetAttributeName(int index) => attributes[index].Name.LocalName;
        public string GetAttributeNamespace(int index) => attributes[index].Name.NamespaceName;
        public string GetAttributeValue(int index) => attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name)
            => attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;

        public int GetAttributeResourceValue(string namespaceUri, string name, int defaultValue)
            => GetAttributeValue(namespaceUri, name) is { } v && Android.Content.Res.ResourceTable.Resolve(v) is var id && id != 0 ? id : defaultValue;
        public bool GetAttributeBooleanValue(string namespaceUri, string name, bool defaultValue)
            => GetAttributeValue(namespaceUri, name) is { } v ? v == "true" : defaultValue;
        public int GetAttributeIntValue(string namespaceUri, string name, int defaultValue)
            => int.TryParse(GetAttributeValue(namespaceUri, name), out var i) ? i : defaultValue;
        public string IdAttribute => GetAttributeValue(AndroidNamespace, "id");
        public string PositionDescription => Element.Name.LocalName + (IdAttribute is { } id ? " " + id : "");
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public int DensityDpi { get; set; } = 160;
        public int WidthPixels { get; set; } = 800;
        public int HeightPixels { get; set; } = 1280;
        public float Xdpi { get; set; } = 160;
        public float Ydpi { get; set; } = 160;
        /// <summary>
        /// Xdpi and Ydpi are not copied in this stub, unlike Android's setTo, which copies them
        /// too.
        /// </summary>
        public void SetTo(DisplayMetrics o) { Density = o.Density; ScaledDensity = o.ScaledDensity; DensityDpi = o.DensityDpi; WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
        public int ResourceId { get; set; }
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
            ComplexUnitType.In => value * metrics.Xdpi,
            ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
            _ => value
        };
    }

    public static class Patterns
    {
        public static readonly Java.Util.Regex.Pattern EmailAddress = Java.Util.Regex.Pattern.Compile(
            @"[a-zA-Z0-9+._%\-]{1,256}@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
    }
}
