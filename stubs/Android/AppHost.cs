// Stands in for the Android system side of an app (plain host stand-in): the activity stack and its lifecycle,
// services, broadcasts, system services, shown dialogs and menus, and what a user does on the screen. The device
// program drives it; tests can too.
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.App
{
    public static class AppHost
    {
        static readonly object gate = new();
        static readonly List<Activity> stack = new();
        static readonly List<Dialog> dialogs = new();
        static readonly Dictionary<Type, Service> services = new();
        static readonly List<(Context Owner, BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new();
        static readonly Dictionary<string, Java.Lang.Object> systemServices = new();
        static string dataDir;
        static int startId;
        static System.Diagnostics.TraceListener logcat;

        public static string PackageName { get; set; } = "app";
        /// <summary>The app's data folder: files, cache, shared_prefs, external storage.</summary>
        public static string DataDir { get => dataDir ??= Path.Combine(Path.GetTempPath(), "android-host", PackageName); set => dataDir = value; }
        public static string FilesDir => Path.Combine(DataDir, "files");
        public static string CacheDir => Path.Combine(DataDir, "cache");
        /// <summary>Where toasts, dialogs shown, notifications and crashes are written.</summary>
        public static TextWriter Output { get; set; } = Console.Out;
        public static Application Application { get; private set; }
        public static Type LauncherActivity { get; set; }
        public static int Icon { get; set; }
        public static bool InBackground { get; private set; }
        /// <summary>Receivers the manifest declares, with their filters.</summary>
        public static List<(Type Type, IntentFilter Filter)> ManifestReceivers { get; } = new();
        /// <summary>Activities the manifest declares with intent filters.</summary>
        public static List<(Type Type, IntentFilter Filter)> ManifestActivities { get; } = new();
        internal static AlarmManager Alarms => (AlarmManager)Service(Context.AlarmService, () => new AlarmManager());

        public static IReadOnlyList<Activity> Activities { get { lock (gate) return stack.ToList(); } }
        public static Activity TopActivity { get { lock (gate) return stack.LastOrDefault(); } }
        public static Dialog TopDialog { get { lock (gate) return dialogs.LastOrDefault(); } }
        public static PopupMenu Popup { get; private set; }
        public static bool IsUiThread => Looper.MainLooper.IsCurrentThread;

        public static void Print(string line) { lock (Output) Output.WriteLine(line); }

        internal static void Crash(Exception e)
        {
            if (!AndroidEnvironment.Raise(e)) Print("[crash] " + e);
        }

        /// <summary>Runs work on the UI thread and waits for it.</summary>
        public static void RunOnUi(Action work) => Looper.MainLooper.Run(work);

        /// <summary>Waits until the UI thread has had nothing to do for the settle time.</summary>
        public static bool WaitForIdle(int settleMillis = 200, int timeoutMillis = 15000) => Looper.MainLooper.WaitForIdle(settleMillis, timeoutMillis);

        /// <summary>Creates the application (OnCreate) and starts the launcher activity, on the UI thread.</summary>
        public static void Start(Application app, Type launcher)
        {
            LauncherActivity = launcher;
            // The app's debug output (System.Diagnostics.Debug/Trace), logcat on Android, goes to <data>/logcat.txt.
            Directory.CreateDirectory(DataDir);
            logcat = new System.Diagnostics.TextWriterTraceListener(new StreamWriter(new FileStream(Path.Combine(DataDir, "logcat.txt"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true });
            System.Diagnostics.Trace.Listeners.Add(logcat);
            RunOnUi(() =>
            {
                Application = app ?? new Application();
                Application.Attach(new Context());
                Application.OnCreate();
            });
            if (launcher != null)
                StartActivity(Application, new Intent(Application, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask), -1);
        }

        /// <summary>Ends everything the last app left behind: activities, dialogs, services, receivers, its resource folder.</summary>
        public static void Reset()
        {
            RunOnUi(() =>
            {
                foreach (var a in Activities.AsEnumerable().Reverse()) Destroy(a);
                foreach (var s in services.Values.ToList()) s.OnDestroy();
                lock (gate) { dialogs.Clear(); services.Clear(); receivers.Clear(); }
                Popup = null;
                Scanner = null;
                CameraScanning = false;
                InBackground = false;
                Application = null;
            });
            ManifestReceivers.Clear();
            ManifestActivities.Clear();
            ResourceTable.Root = Path.Combine(AppContext.BaseDirectory, "res");
            ResourceTable.ClearValues();
            if (logcat != null) System.Diagnostics.Trace.Listeners.Remove(logcat);
            logcat?.Dispose();
            logcat = null;
        }

        /// <summary>A type by .NET full name, by the Name of its [Activity]/[Service]/[Application]/[BroadcastReceiver], or by lower-case package name.</summary>
        public static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } }).ToList();
            string Declared(Type t) => t.GetCustomAttribute<ActivityAttribute>()?.Name ?? t.GetCustomAttribute<ServiceAttribute>()?.Name
                ?? t.GetCustomAttribute<ApplicationAttribute>()?.Name ?? t.GetCustomAttribute<BroadcastReceiverAttribute>()?.Name;
            if (name.StartsWith(".")) name = PackageName + name;
            return types.FirstOrDefault(t => t.FullName == name) ?? types.FirstOrDefault(t => Declared(t) == name)
                ?? types.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
        }

        internal static Type ResolveActivityType(Intent intent)
        {
            if (intent.Component != null) return intent.Component.Type ?? FindType(intent.Component.ClassName);
            return ManifestActivities.FirstOrDefault(m => m.Filter.Matches(intent)).Type;
        }

        static Java.Lang.Object Service(string name, Func<Java.Lang.Object> make)
        {
            lock (systemServices) return systemServices.TryGetValue(name, out var s) ? s : systemServices[name] = make();
        }

        internal static Java.Lang.Object GetSystemService(Context context, string name) => name switch
        {
            Context.AlarmService => Service(name, () => new AlarmManager()),
            Context.NotificationService => Service(name, () => new NotificationManager()),
            Context.UiModeService => Service(name, () => new UiModeManager()),
            Context.ClipboardService => Service(name, () => new ClipboardManager()),
            Context.ConnectivityService => Service(name, () => new Android.Net.ConnectivityManager()),
            Context.InputMethodService => Service(name, () => new InputMethodManager()),
            Context.SensorService => Service(name, () => new Android.Hardware.SensorManager()),
            Context.WindowService => Service(name, () => new WindowManager()),
            Context.LayoutInflaterService => LayoutInflater.From(context),
            _ => null
        };

        // Activities

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var type = ResolveActivityType(intent);
            if (type == null && OtherApp(intent) != null) { Looper.MainLooper.Post(() => RunOtherApp(from as Activity, intent, requestCode)); return; }
            if (type == null) throw new ActivityNotFoundException($"No Activity found to handle {intent}");
            Looper.MainLooper.Post(() => Launch(from as Activity, type, intent, requestCode));
        }

        // The device's other apps: a camera, and an app for every view intent (a map for geo:, a browser, ...)

        /// <summary>The other app of the device that takes an intent no activity of the app takes, or null.</summary>
        internal static string OtherApp(Intent intent) => intent.Component != null ? null
            : intent.Action == Android.Provider.MediaStore.ActionImageCapture ? "camera" : intent.Action == Intent.ActionView ? "viewer" : null;

        /// <summary>
        /// The camera takes a blank placeholder picture into the intent's output file and answers Ok; a viewer prints
        /// what it was given (`[intent] …`) and answers Canceled, as when the user comes back from it.
        /// </summary>
        static void RunOtherApp(Activity caller, Intent intent, int requestCode)
        {
            var result = Result.Canceled;
            if (OtherApp(intent) == "camera" && (intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri)?.Path is { } path)
            {
                using var picture = Android.Graphics.Bitmap.CreateBitmap(640, 480, Android.Graphics.Bitmap.Config.Argb8888);
                new Android.Graphics.Canvas(picture).DrawColor(Android.Graphics.Color.White);
                using (var file = File.Create(System.Uri.UnescapeDataString(path))) picture.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, file);
                Print("[camera] took a picture");
                result = Result.Ok;
            }
            else Print($"[intent] {intent.Action} {intent.Data}");
            if (caller == null || requestCode < 0 || caller.LifeState == Activity.State.Destroyed) return;
            var resumed = caller.LifeState == Activity.State.Resumed;
            if (resumed) caller.PerformPause();
            caller.PerformResult(requestCode, result, null);
            if (resumed) caller.PerformResume();
        }

        static void Launch(Activity caller, Type type, Intent intent, int requestCode)
        {
            InBackground = false;
            var top = TopActivity;
            var flags = intent.Flags;
            var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && (existing == top && flags.HasFlag(ActivityFlags.SingleTop) || flags.HasFlag(ActivityFlags.ClearTop) || flags.HasFlag(ActivityFlags.ReorderToFront)))
            {
                if (flags.HasFlag(ActivityFlags.ClearTop)) foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1)) above.Finish();
                else if (existing != top) { lock (gate) { stack.Remove(existing); stack.Add(existing); } if (top?.LifeState == Activity.State.Resumed) top.PerformPause(); }
                if (existing.LifeState == Activity.State.Resumed) existing.PerformPause();
                existing.PerformNewIntent(intent);
                BringUp(existing, null);
                return;
            }
            var activity = (Activity)Activator.CreateInstance(type, true);
            activity.Intent = intent;
            activity.Attach(Application);
            if (requestCode >= 0) { activity.Caller = caller; activity.RequestCode = requestCode; }
            if (top?.LifeState == Activity.State.Resumed) top.PerformPause();
            lock (gate) stack.Add(activity);
            activity.PerformCreate(null);
            BringUp(activity, null);
            if (top != null && top.LifeState == Activity.State.Started) top.PerformStop();
            if (flags.HasFlag(ActivityFlags.ClearTask) && flags.HasFlag(ActivityFlags.NewTask))
                foreach (var old in Activities.Where(a => a != activity)) { old.Finish(); }
        }

        static void BringUp(Activity a, Bundle saved)
        {
            if (a.IsFinishing || a.LifeState == Activity.State.Destroyed) return;
            if (a.LifeState == Activity.State.Created) a.PerformStart(saved);
            if (!a.IsFinishing && a.LifeState == Activity.State.Started && TopActivity == a) a.PerformResume();
        }

        /// <summary>Ends a finishing activity: pause, the one below comes back (with the result), stop, destroy.</summary>
        internal static void Destroy(Activity a)
        {
            if (a.LifeState == Activity.State.Destroyed) return;
            var wasTop = TopActivity == a;
            foreach (var d in dialogs.ToList().Where(d => d.OwnerActivity == a)) RemoveDialog(d);
            if (a.LifeState == Activity.State.Resumed) a.PerformPause();
            lock (gate) stack.Remove(a);
            if (a.Caller != null && a.Caller.LifeState != Activity.State.Destroyed)
            {
                var (code, data) = a.ResultToSend;
                a.Caller.PerformResult(a.RequestCode, code, data);
            }
            if (wasTop && TopActivity is { } next && !InBackground) BringUp(next, null);
            if (a.LifeState == Activity.State.Started) a.PerformStop();
            a.PerformDestroy();
        }

        internal static void Recreate(Activity a)
        {
            if (a.LifeState == Activity.State.Destroyed) return;
            var wasResumed = a.LifeState == Activity.State.Resumed;
            var saved = a.PerformSaveState();
            if (wasResumed) a.PerformPause();
            if (a.LifeState == Activity.State.Started) a.PerformStop();
            var fresh = (Activity)Activator.CreateInstance(a.GetType(), true);
            fresh.Intent = a.Intent;
            fresh.Attach(Application);
            if (a is AndroidX.Fragment.App.FragmentActivity old) ((AndroidX.Fragment.App.FragmentActivity)fresh).SupportFragmentManager.TakeRetainedFrom(old.SupportFragmentManager);
            a.PerformDestroy();
            fresh.Caller = a.Caller; fresh.RequestCode = a.RequestCode;
            lock (gate) stack[stack.IndexOf(a)] = fresh;
            fresh.PerformCreate(saved);
            if (!fresh.IsFinishing) fresh.PerformStart(saved);
            if (wasResumed && !fresh.IsFinishing) fresh.PerformResume();
        }

        internal static void MoveTaskToBack()
        {
            InBackground = true;
            var top = TopActivity;
            if (top?.LifeState == Activity.State.Resumed) top.PerformPause();
            if (top?.LifeState == Activity.State.Started) top.PerformStop();
        }

        // Services and broadcasts

        internal static ComponentName StartService(Context from, Intent intent)
        {
            var type = intent.Component == null ? null : intent.Component.Type ?? FindType(intent.Component.ClassName);
            if (type == null || !typeof(Service).IsAssignableFrom(type)) return null;
            Looper.MainLooper.Post(() =>
            {
                Service s;
                bool created = false;
                lock (gate)
                    if (!services.TryGetValue(type, out s)) { s = services[type] = (Service)Activator.CreateInstance(type, true); created = true; }
                if (created) { s.Attach(Application); s.OnCreate(); }
                s.OnStartCommand(intent, 0, Interlocked.Increment(ref startId));
            });
            return new ComponentName(PackageName, type.FullName);
        }

        internal static bool StopService(Intent intent)
        {
            var type = intent.Component == null ? null : intent.Component.Type ?? FindType(intent.Component.ClassName);
            Service s;
            lock (gate) if (type == null || !services.Remove(type, out s)) return false;
            Looper.MainLooper.Post(s.OnDestroy);
            return true;
        }

        public static IReadOnlyCollection<Service> RunningServices { get { lock (gate) return services.Values.ToList(); } }

        internal static Intent RegisterReceiver(Context owner, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (gate) receivers.Add((owner, receiver, filter));
            return null;
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (gate)
                if (receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }

        /// <summary>Delivers on the UI thread to registered receivers whose filter takes the intent and to manifest receivers (new instances).</summary>
        internal static void SendBroadcast(Intent intent)
        {
            var explicitType = intent.Component == null ? null : intent.Component.Type ?? FindType(intent.Component.ClassName);
            List<(Context, BroadcastReceiver)> targets;
            lock (gate)
                targets = receivers.Where(r => explicitType != null ? r.Receiver.GetType() == explicitType : r.Filter.Matches(intent)).Select(r => (r.Owner, r.Receiver)).ToList();
            foreach (var m in ManifestReceivers.Where(m => explicitType != null ? m.Type == explicitType : m.Filter.Matches(intent)))
                targets.Add((Application, (BroadcastReceiver)Activator.CreateInstance(m.Type, true)));
            if (explicitType != null && targets.Count == 0 && typeof(BroadcastReceiver).IsAssignableFrom(explicitType))
                targets.Add((Application, (BroadcastReceiver)Activator.CreateInstance(explicitType, true)));
            foreach (var (ctx, r) in targets) Looper.MainLooper.Post(() => r.OnReceive(ctx ?? Application, intent));
        }

        // What is shown

        internal static void PushDialog(Dialog d)
        {
            lock (gate) { dialogs.Remove(d); dialogs.Add(d); }
        }

        internal static void RemoveDialog(Dialog d) { lock (gate) dialogs.Remove(d); }
        internal static void ShowPopup(PopupMenu p) => Popup = p;
        internal static void DismissPopup(PopupMenu p) { if (Popup == p) Popup = null; }

        /// <summary>The root view of what is in front: a shown dialog, else the top activity.</summary>
        public static View ScreenRoot => TopDialog?.Window.DecorView ?? (InBackground ? null : TopActivity?.Window.DecorView);

        /// <summary>The items the user can pick now: an open popup menu, else the top activity's options menu.</summary>
        public static IMenu CurrentMenu => Popup?.Menu ?? (TopDialog == null ? TopActivity?.OptionsMenu : null);

        // What the user does (each runs on the UI thread)

        /// <summary>
        /// A finger down and up on the view; false when the view is hidden or disabled. A view that does not take the
        /// touch hands it to its parent, as on a phone; in a list the touch lands on the row (see PickRow), on a list
        /// itself below its rows.
        /// </summary>
        public static bool Tap(View view)
        {
            var done = false;
            RunOnUi(() =>
            {
                // An open popup menu is modal: a touch outside it closes it and reaches nothing under it.
                if (Popup != null) { done = ClosePopup(); return; }
                if (!view.IsShown || !view.Enabled) return;
                TopActivity?.OnUserInteraction();
                for (var v = view; v != null && !done; v = v.Parent as View)
                {
                    if (v.Parent is ViewGroup list and (AdapterView or AndroidX.RecyclerView.Widget.RecyclerView)) { done = TapRow(list, list.IndexOfChild(v)); break; }
                    var at = v is AdapterView or AndroidX.RecyclerView.Widget.RecyclerView ? RowPoint((ViewGroup)v, ((ViewGroup)v).ChildCount) : (1f, 1f);
                    done = Stroke(v, at, at) || v is EditText;
                    if (v is EditText) v.RequestFocus();
                }
            });
            return done;
        }

        /// <summary>How high the host lays each list row out, where a touch has to find the row under it.</summary>
        const int RowHeight = 100;

        /// <summary>Lays the list's rows out as strips across the screen, one under the other; the middle of row n.</summary>
        static (float X, float Y) RowPoint(ViewGroup list, int n)
        {
            var width = Resources.System.DisplayMetrics.WidthPixels;
            for (int i = 0; i < list.ChildCount; i++) list.GetChildAt(i).Layout(0, i * RowHeight, width, (i + 1) * RowHeight);
            return (width / 2f, n * RowHeight + RowHeight / 2f);
        }

        /// <summary>A finger put down on the view at the first point, moved through the others and lifted at the last; true when the view took the lift.</summary>
        static bool Stroke(View view, params (float X, float Y)[] points)
        {
            var t = System.Environment.TickCount64;
            MotionEvent At(int i, MotionEventActions action) => MotionEvent.Obtain(t, t + i * 10, action, points[i].X, points[i].Y, 0);
            view.DispatchTouchEvent(At(0, MotionEventActions.Down));
            for (int i = 1; i < points.Length - 1; i++) view.DispatchTouchEvent(At(i, MotionEventActions.Move));
            return view.DispatchTouchEvent(MotionEvent.Obtain(t, t + points.Length * 10 + 40, MotionEventActions.Up, points[^1].X, points[^1].Y, 0));
        }

        /// <summary>
        /// A finger flung across row n of a list to the left or right. Where the fling opens a row's swipe menu (an
        /// ItemTouchHelper's), the button it uncovers at that edge is tapped: the app's swipe menus have one a side.
        /// </summary>
        public static bool Swipe(View list, int n, bool left)
        {
            var ok = false;
            RunOnUi(() =>
            {
                if (!list.IsShown || !list.Enabled || list is not ViewGroup g || n < 0 || n >= g.ChildCount) return;
                TopActivity?.OnUserInteraction();
                var (x, y) = RowPoint(g, n);
                var width = Resources.System.DisplayMetrics.WidthPixels;
                var (end, button) = left ? (10f, width - 10f) : (width - 10f, 10f);
                Stroke(list, Enumerable.Range(0, 11).Select(i => (x + (end - x) * i / 10, y)).ToArray());
                if (list is AndroidX.RecyclerView.Widget.RecyclerView { SwipeMenuOpened: true }) Stroke(list, (button, y), (button, y));
                ok = true;
            });
            return ok;
        }

        /// <summary>A finger stroke of 62 points zigzagging across the view, as a signature.</summary>
        public static bool Draw(View view)
        {
            var ok = false;
            RunOnUi(() =>
            {
                if (!view.IsShown || !view.Enabled) return;
                Stroke(view, Enumerable.Range(0, 62).Select(i => (10f + i * 4, i % 2 == 0 ? 10f : 60f)).ToArray());
                ok = true;
            });
            return ok;
        }

        /// <summary>The device's hardware scanner, as the scanner SDK the app set up hands it on; null while none is set up.</summary>
        public static Action<string> Scanner { get; set; }

        /// <summary>True while a camera scan runs: the camera, in front of any dialog, reads the next code.</summary>
        public static bool CameraScanning { get; set; }

        /// <summary>The trigger pressed over a code: the scanner reads it; false when the app has set up no scanner.</summary>
        public static bool Scan(string code)
        {
            if (Scanner is not { } scanner) return false;
            RunOnUi(() => scanner(code));
            return true;
        }

        /// <summary>
        /// Focuses the field, selects its text and types the new text over it; "\n" at the end presses the action key.
        /// A time picker takes a time (14:30), a date picker a date.
        /// </summary>
        public static bool Type(View view, string text)
        {
            var ok = false;
            RunOnUi(() =>
            {
                if (!view.IsShown || !view.Enabled) return;
                switch (view)
                {
                    case TimePicker time when TimeSpan.TryParse(text, out var t):
                        time.Hour = t.Hours; time.Minute = t.Minutes; ok = true; break;
                    case DatePicker date when DateTime.TryParse(text, out var d):
                        date.UpdateDate(d.Year, d.Month - 1, d.Day); ok = true; break;
                    case TextView field:
                        field.RequestFocus();
                        if (field is EditText e) e.SelectAll();
                        var action = text.EndsWith("\\n");
                        field.TypeText(action ? text[..^2] : text);
                        if (action) field.OnEditorAction(field.ImeOptions == ImeAction.Unspecified ? ImeAction.Done : field.ImeOptions);
                        ok = true; break;
                }
            });
            return ok;
        }

        /// <summary>Picks a menu item by id: from the open popup, else from the options menu (android:home is the action bar's up button).</summary>
        public static bool PickMenuItem(int id)
        {
            var ok = false;
            RunOnUi(() =>
            {
                if (Popup is { } p)
                {
                    if (p.Menu.FindItem(id) is { IsVisible: true, IsEnabled: true } pi) { p.Pick(pi); ok = true; }
                    return;
                }
                var a = TopActivity;
                if (a == null || InBackground || TopDialog != null) return;
                if (a.OptionsMenu != null) a.OnPrepareOptionsMenu(a.OptionsMenu);
                var item = a.OptionsMenu?.FindItem(id);
                if (item == null && id == Android.Resource.Id.Home) item = new MenuBuilder(a).Add(0, id, 0, "home");
                if (item == null || !item.IsVisible || !item.IsEnabled) return;
                a.OnUserInteraction();
                if (item.ActionView is { HasOnClickListeners: true } actionView) actionView.PerformClick(); // the item's own view takes the touch
                else a.PerformOptionsItemSelected(item);
                ok = true;
            });
            return ok;
        }

        /// <summary>Picks row n of a list as a tap on it does: see TapRow; in an auto-complete field, the suggestion. False when the list is hidden or disabled.</summary>
        public static bool PickRow(View list, int n)
        {
            var ok = false;
            RunOnUi(() => ok = Popup != null ? ClosePopup() : list.IsShown && list.Enabled && list switch
            {
                AutoCompleteTextView ac => ac.Adapter != null && n < ac.Adapter.Count && Complete(ac, n),
                ViewGroup g => n >= 0 && n < g.ChildCount && TapRow(g, n),
                _ => false
            });
            return ok;
        }

        static bool ClosePopup() { Popup = null; return true; }

        static bool Complete(AutoCompleteTextView ac, int n) { ac.PerformCompletion(n); return true; }

        /// <summary>
        /// A tap on row n: a row (or the one view filling it) handling its own clicks takes it; else the list's touch
        /// listeners get it at the row's place (lists reacting to gestures only), then an adapter view's item click.
        /// </summary>
        static bool TapRow(ViewGroup list, int n)
        {
            var row = list.GetChildAt(n);
            if (ClickTarget(row) is { } target) return target.PerformClick();
            var gestures = list.HasTouchHandlers;
            if (gestures) { var at = RowPoint(list, n); if (Stroke(list, at, at)) return true; }
            if (list is AdapterView av) return av.PerformItemClick(row, n, av.GetItemIdAtPosition(n - (av is ListView lv ? lv.HeaderViewsCount : 0))) || gestures;
            return row.PerformClick() || gestures;
        }

        static View ClickTarget(View row) => row.HasOnClickListeners ? row : row is ViewGroup { ChildCount: 1 } g ? ClickTarget(g.GetChildAt(0)) : null;

        /// <summary>The back key: closes a popup, goes to a shown dialog, else to the top activity.</summary>
        public static void Back()
        {
            RunOnUi(() =>
            {
                if (Popup != null) { Popup = null; return; }
                var t = System.Environment.TickCount64;
                var down = new KeyEvent(KeyEventActions.Down, Keycode.Back);
                var up = new KeyEvent(KeyEventActions.Up, Keycode.Back);
                if (TopDialog is { } d) { d.DispatchKeyEvent(down); d.DispatchKeyEvent(up); return; }
                if (TopActivity is { } a && !InBackground) { a.DispatchKeyEvent(down); a.DispatchKeyEvent(up); }
            });
        }
    }
}

namespace Java.Lang
{
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }
}

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }
}
