// Stands in for an Android device (plain host stand-in): boots an app from its AndroidManifest.xml on the Android
// stand-in, prints the screen as text and takes the user's commands from standard input.
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    public static class Device
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>Usage: AndroidDevice &lt;AndroidManifest.xml&gt; &lt;app assembly&gt; [data folder]; commands come from standard input.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AndroidDevice <AndroidManifest.xml> <app assembly> [data folder]");
                return 2;
            }
            // The app's standard output goes to logcat on Android: here to logcat.txt with its debug output, off the screen,
            // from before the app boots (a restart restores its screen while booting); the screens keep the console.
            AppHost.Output = Console.Out;
            Console.SetOut(new LogcatWriter());
            Boot(args[0], args[1], args.Length > 2 ? args[2] : Path.Combine(Environment.CurrentDirectory, "device-data"));
            Run(Console.In, AppHost.Output);
            return 0;
        }

        /// <summary>
        /// Loads the app, reads its manifest, creates the application and starts the launcher activity. Resources are
        /// read from the res folder beside the app assembly unless another is given.
        /// </summary>
        public static void Boot(string manifestPath, string assemblyPath, string dataDir, string resourceRoot = null)
        {
            var appDir = Path.GetDirectoryName(Path.GetFullPath(assemblyPath));
            // Native libraries the app's packages bring (runtimes/<rid>/native) are found through the app's deps.json.
            var natives = new AssemblyDependencyResolver(Path.GetFullPath(assemblyPath));
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (asm, name) => natives.ResolveUnmanagedDllToPath(name) is { } lib ? System.Runtime.InteropServices.NativeLibrary.Load(lib) : IntPtr.Zero;
            AssemblyLoadContext.Default.Resolving += (ctx, name) =>
                File.Exists(Path.Combine(appDir, name.Name + ".dll")) ? ctx.LoadFromAssemblyPath(Path.Combine(appDir, name.Name + ".dll")) : null;
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name).ToHashSet();
            foreach (var dll in Directory.GetFiles(appDir, "*.dll"))
                try { if (loaded.Add(AssemblyName.GetAssemblyName(dll).Name)) AssemblyLoadContext.Default.LoadFromAssemblyPath(dll); } catch (Exception) { }
            AssemblyLoadContext.Default.LoadFromAssemblyPath(Path.GetFullPath(assemblyPath));

            var manifest = XDocument.Load(manifestPath).Root;
            XName A(string n) => XName.Get(n, AndroidNs);
            AppHost.PackageName = (string)manifest.Attribute("package") ?? AppHost.PackageName;
            AppHost.DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(AppHost.DataDir);
            ResourceTable.Root = resourceRoot ?? Path.Combine(appDir, "res");

            var application = manifest.Element("application");
            Type launcher = null;
            foreach (var e in application?.Elements() ?? Enumerable.Empty<XElement>())
            {
                var type = AppHost.FindType((string)e.Attribute(A("name")));
                if (type == null) { AppHost.Print($"[device] {e.Name.LocalName} {(string)e.Attribute(A("name"))} not found in the app"); continue; }
                foreach (var f in e.Elements("intent-filter"))
                {
                    var filter = new IntentFilter();
                    foreach (var a in f.Elements("action")) filter.AddAction((string)a.Attribute(A("name")));
                    foreach (var c in f.Elements("category")) filter.AddCategory((string)c.Attribute(A("name")));
                    if (e.Name.LocalName == "receiver") AppHost.ManifestReceivers.Add((type, filter));
                    if (e.Name.LocalName != "activity") continue;
                    if (filter.HasAction(Intent.ActionMain) && filter.HasCategory(Intent.CategoryLauncher)) launcher ??= type;
                    else AppHost.ManifestActivities.Add((type, filter));
                }
            }
            if (launcher == null) throw new InvalidOperationException("The manifest names no activity with a MAIN/LAUNCHER intent filter.");

            var appType = AppHost.FindType((string)application.Attribute(A("name")));
            Application app = null;
            if (appType != null)
                app = appType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes) != null
                    ? (Application)Activator.CreateInstance(appType, true)
                    : (Application)Activator.CreateInstance(appType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
            AppHost.Start(app, launcher);
            AppHost.WaitForIdle();
        }

        /// <summary>Prints the screen, then runs each command line and prints the screen again, until quit or the end of input.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            output.Write(Screen());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                output.WriteLine("> " + line);
                var space = line.IndexOf(' ');
                var cmd = (space < 0 ? line : line[..space]).ToLowerInvariant();
                if (cmd == "quit") break;
                var message = Execute(cmd, space < 0 ? "" : line[(space + 1)..].Trim());
                if (message != null) output.WriteLine(message);
                AppHost.WaitForIdle();
                // A wait dialog in front (nothing to read or tap) is the app still at work off the UI thread: the screen
                // is printed once something else is in front (up to WaitMillis), not at the moment the UI thread idles; a
                // camera scan (the camera in front) waits for the code.
                Until(() => AppHost.CameraScanning || AppHost.TopDialog is not { } d || Shown(d.Window.DecorView).Any(v => v is TextView));
                AppHost.WaitForIdle();
                output.Write(Screen());
            }
        }

        /// <summary>Standard output written on as debug output (Trace), which the host keeps in logcat.txt.</summary>
        sealed class LogcatWriter : TextWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
            public override void Write(char value) => System.Diagnostics.Trace.Write(value.ToString());
            public override void Write(string value) => System.Diagnostics.Trace.Write(value);
            public override void WriteLine(string value) => System.Diagnostics.Trace.WriteLine(value);
        }

        const string Commands = "! commands: show, tap <id|text>, type <id|text|label> <text>, menu <id>, row <list> <n>, swipe <list> <n> left|right, "
            + "draw <id>, scan <code>, back, quit";

        /// <summary>Runs one command; what it reports when it did nothing, else null.</summary>
        static string Execute(string cmd, string rest)
        {
            try
            {
                var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                switch (cmd)
                {
                    case "show": return null;
                    case "back": AppHost.Back(); return null;
                    case "tap" when rest.Length > 0:
                        return Await(rest) is { } v ? (AppHost.Tap(v) ? null : $"! {rest} did nothing") : $"! no view {rest} on the screen";
                    case "type" when rest.Length > 0:
                        var (field, name, text) = AwaitField(rest);
                        return field == null ? $"! no text field {rest} on the screen" : AppHost.Type(field, text) ? null : $"! {name} takes no text now";
                    case "menu" when rest.Length > 0:
                        var id = rest is "home" or "android:home" ? Android.Resource.Id.Home : ResourceTable.GetId("id", rest);
                        Until(() => id == Android.Resource.Id.Home ? AppHost.TopActivity is AndroidX.AppCompat.App.AppCompatActivity { SupportActionBar.DisplayHomeAsUp: true } && AppHost.TopDialog == null : AppHost.CurrentMenu?.FindItem(id) is { IsVisible: true, IsEnabled: true });
                        return id != 0 && AppHost.PickMenuItem(id) ? null : $"! no menu item {rest}";
                    case "row" when words.Length > 1 && int.TryParse(words[^1], out var n):
                        var listName = string.Join(' ', words[..^1]);
                        return Await(listName, v => ((v as AutoCompleteTextView)?.Adapter?.Count ?? (v as ViewGroup)?.ChildCount) > n) is { } list
                            ? (AppHost.PickRow(list, n) ? null : list.Enabled ? $"! {listName} has no row {n}" : $"! {listName} did nothing") : $"! no list {listName} on the screen";
                    case "swipe" when words.Length > 2 && int.TryParse(words[^2], out var r) && words[^1].ToLowerInvariant() is "left" or "right":
                        var swiped = string.Join(' ', words[..^2]);
                        return Await(swiped, v => (v as ViewGroup)?.ChildCount > r) is { } rows
                            ? (AppHost.Swipe(rows, r, words[^1].ToLowerInvariant() == "left") ? null : $"! {swiped} has no row {r}") : $"! no list {swiped} on the screen";
                    case "draw" when rest.Length > 0:
                        return Await(rest) is { } pad ? (AppHost.Draw(pad) ? null : $"! {rest} takes no stroke now") : $"! no view {rest} on the screen";
                    case "scan" when rest.Length > 0:
                        Until(() => AppHost.Scanner != null && (AppHost.TopDialog == null || AppHost.CameraScanning));
                        return AppHost.Scan(rest) ? null : "! the app has switched on no scanner";
                    default: return Commands;
                }
            }
            catch (Exception e) { return "! " + e.Message; }
        }

        /// <summary>
        /// Waits (up to WaitMillis) until the named view is shown and enabled on the current screen (and ready, when
        /// asked), so that commands fed from a file meet the screens as a user at a terminal would; then the view as found.
        /// </summary>
        static View Await(string name, Func<View, bool> ready = null)
        {
            Until(() => Find(name) is { IsShown: true, Enabled: true } v && (ready == null || ready(v)));
            return Find(name);
        }

        /// <summary>How long a command waits for what it names to be shown.</summary>
        const int WaitMillis = 30000;

        static void Until(Func<bool> shown)
        {
            var end = Environment.TickCount64 + WaitMillis;
            var ok = false;
            while (true)
            {
                AppHost.RunOnUi(() => ok = shown());
                if (ok || Environment.TickCount64 > end) return;
                Thread.Sleep(100);
            }
        }

        static IEnumerable<View> Roots()
        {
            if (AppHost.ScreenRoot is { } r) yield return r;
            if (AppHost.TopActivity is AndroidX.AppCompat.App.AppCompatActivity { SupportActionBar: { DisplayShowCustom: true, CustomView: { } custom } }) yield return custom;
            var menu = AppHost.CurrentMenu;
            for (int i = 0; menu != null && i < menu.Size(); i++) if (menu.GetItem(i) is { IsVisible: true, ActionView: { } av }) yield return av;
        }

        /// <summary>
        /// A shown view whose id has the name, else one showing the name as its text or hint (an enabled one first);
        /// "name[n]" is the n-th (from 0) shown view of that name, on the screen in order (a trailer's Compartment_1[1]).
        /// </summary>
        public static View Find(string name)
        {
            View found = null;
            AppHost.RunOnUi(() => found = Search(v => IdName(v) == name) ?? Search(v => v.Enabled && Shows(v, name)) ?? Search(v => Shows(v, name)) ?? Nth(name));
            return found;
        }

        static View Nth(string name) => name.EndsWith(']') && name.LastIndexOf('[') is > 0 and var i && int.TryParse(name[(i + 1)..^1], out var n)
            ? Roots().SelectMany(Shown).Where(v => IdName(v) == name[..i] || Shows(v, name[..i])).ElementAtOrDefault(n) : null;

        /// <summary>
        /// The field `type` writes into for "name text": the longest start of the line that names a field, by its id,
        /// by the text or hint it shows, or by a label showing it (the first field after the label); the rest is the text.
        /// </summary>
        static (View Field, string Name, string Text) FieldIn(string line)
        {
            for (var end = line.Length; end > 0; end = line.LastIndexOf(' ', end - 1))
            {
                var name = line[..end].TrimEnd();
                var text = end < line.Length ? line[(end + 1)..] : "";
                View field = null;
                AppHost.RunOnUi(() => field = Search(v => IdName(v) == name) ?? Search(v => Typeable(v) && Shows(v, name)) ?? FieldAfter(name) ?? (Nth(name) is { } nth && Typeable(nth) ? nth : null));
                if (field != null) return (field, name, text);
            }
            return default;
        }

        static (View Field, string Name, string Text) AwaitField(string line)
        {
            Until(() => FieldIn(line).Field is { IsShown: true, Enabled: true });
            return FieldIn(line);
        }

        static bool Typeable(View v) => v is EditText or TimePicker or DatePicker;

        static bool Shows(View v, string name) => v is TextView t && (string.Equals(t.Text?.Trim(), name, StringComparison.OrdinalIgnoreCase)
            || string.Equals(t.Hint?.Trim(), name, StringComparison.OrdinalIgnoreCase))
            || string.Equals(v.ContentDescription, name, StringComparison.OrdinalIgnoreCase);

        static string IdName(View v) => v.Id != -1 ? ResourceTable.GetName(v.Id) : null;

        /// <summary>The first field after a label showing the name, on the screen in order.</summary>
        static View FieldAfter(string name) => Roots().SelectMany(Shown).SkipWhile(v => Typeable(v) || !Shows(v, name)).Skip(1).FirstOrDefault(Typeable);

        /// <summary>The first shown view (outside closed drawers) that matches.</summary>
        static View Search(Func<View, bool> match) => Roots().SelectMany(Shown).FirstOrDefault(match);

        static IEnumerable<View> Shown(View v)
        {
            if (v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    if (!IsClosedDrawer(g, g.GetChildAt(i)))
                        foreach (var c in Shown(g.GetChildAt(i))) yield return c;
        }

        static bool IsClosedDrawer(ViewGroup parent, View child) => parent is AndroidX.DrawerLayout.Widget.DrawerLayout d && d.IsDrawerView(child) && !d.IsDrawerOpen(child);

        /// <summary>The screen as text: what is in front, its menu and the views with their ids, texts and states.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            AppHost.RunOnUi(() =>
            {
                var activity = AppHost.TopActivity;
                if (AppHost.TopDialog is { } dialog) sb.AppendLine($"== dialog {dialog.Title ?? dialog.GetType().Name} (over {activity?.GetType().Name})");
                else if (activity == null || AppHost.InBackground) { sb.AppendLine("== (no app screen)"); return; }
                else
                {
                    var bar = (activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar;
                    sb.AppendLine($"== {activity.GetType().Name} \"{bar?.Title ?? activity.Title}\"{(bar?.DisplayHomeAsUp == true ? " [home]" : "")}");
                    if (bar is { DisplayShowCustom: true, CustomView: { } cv }) Print(cv, 1, sb);
                }
                var menu = AppHost.CurrentMenu;
                var items = new List<string>();
                for (int i = 0; menu != null && i < menu.Size(); i++)
                {
                    var item = menu.GetItem(i);
                    if (!item.IsVisible) continue;
                    items.Add($"{ResourceTable.GetName(item.ItemId) ?? item.ItemId.ToString()} \"{item.TitleFormatted}\"{(item.IsEnabled ? "" : " disabled")}");
                    if (item.ActionView != null) Print(item.ActionView, 2, sb);
                }
                if (items.Count > 0) sb.AppendLine((AppHost.Popup != null ? "popup: " : "menu: ") + string.Join(", ", items));
                if (AppHost.ScreenRoot is { } root) Print(root, 1, sb);
            });
            return sb.ToString();
        }

        static void Print(View v, int depth, StringBuilder sb)
        {
            if (v.Visibility == ViewStates.Gone) return;
            var name = v.Id != -1 ? ResourceTable.GetName(v.Id) : null;
            var text = (v as TextView)?.Text;
            var line = new StringBuilder(v.GetType().Name);
            if (name != null && !name.StartsWith("android:")) line.Append(" #").Append(name);
            if (v is TextView tv)
            {
                line.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (text.Length == 0 && !string.IsNullOrEmpty(tv.Hint)) line.Append(" hint=\"").Append(tv.Hint).Append('"');
            }
            if (v is not TextView && v.ContentDescription != null) line.Append(" desc=\"").Append(v.ContentDescription).Append('"');
            if (v is CompoundButton cb) line.Append(cb.Checked ? " [x]" : " [ ]");
            if (v is ImageView { Drawable: { ResourceId: not 0 } image }) line.Append(' ').Append(image);
            if (v is TimePicker time) line.Append($" {time.Hour:00}:{time.Minute:00}");
            if (v is DatePicker date) line.Append($" {date.DateTime:d}");
            if (v is ProgressBar pb && !pb.Indeterminate) line.Append($" {pb.Progress}/{pb.Max}");
            if (!v.Enabled) line.Append(" disabled");
            if (v.Visibility == ViewStates.Invisible) line.Append(" invisible");
            if (v.IsFocused) line.Append(" focused");
            var shown = name != null && !name.StartsWith("android:") || text != null || v.ContentDescription != null;
            if (shown) sb.Append(' ', depth * 2).AppendLine(line.ToString());
            if (v.Visibility == ViewStates.Invisible || v is not ViewGroup g) return;
            var list = v is AdapterView || v is AndroidX.RecyclerView.Widget.RecyclerView;
            for (int i = 0; i < g.ChildCount; i++)
            {
                var child = g.GetChildAt(i);
                if (IsClosedDrawer(g, child)) { sb.Append(' ', (depth + 1) * 2).AppendLine("(drawer closed)"); continue; }
                if (list) sb.Append(' ', (depth + 1) * 2).AppendLine($"[{i}]");
                Print(child, shown || list ? depth + (list ? 2 : 1) : depth, sb);
            }
        }
    }
}
