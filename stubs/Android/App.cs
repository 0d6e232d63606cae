// Stands in for Mono.Android's Android.App (plain host stand-in): the application, activities with their lifecycle,
// results, menus and back key, services, dialogs, notifications and alarms, all in this process on one UI thread.
// AppHost is the device side: it keeps the activity stack and what is shown. Written from the app's calls.
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000, Mutable = 0x02000000 }
    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }
    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }
    [Flags] public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }
    [Flags] public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32, ForegroundService = 64 }
    public enum UiNightMode { Auto = 0, No = 1, Yes = 2 }
    [Flags] public enum EnableCarModeFlags { None = 0, GoCarHome = 1 }
    [Flags] public enum DisableCarModeFlags { None = 0, GoHome = 1 }
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; } = true;
        public string Process { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataMimeType { get; set; }
        public string DataScheme { get; set; }
        public int Priority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public interface IActivityLifecycleCallbacks : IJavaObject
    {
        void OnActivityCreated(Activity activity, Bundle savedInstanceState);
        void OnActivityStarted(Activity activity);
        void OnActivityResumed(Activity activity);
        void OnActivityPaused(Activity activity);
        void OnActivityStopped(Activity activity);
        void OnActivitySaveInstanceState(Activity activity, Bundle outState);
        void OnActivityDestroyed(Activity activity);
    }

    public class Application : ContextWrapper
    {
        internal readonly List<IActivityLifecycleCallbacks> Callbacks = new();
        public Application() { }
        public Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>The running application's context.</summary>
        public static Context Context => AppHost.Application;
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
        public override Context ApplicationContext => this;
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (Callbacks) Callbacks.Add(callback); }
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (Callbacks) Callbacks.Remove(callback); }
        internal void Each(Action<IActivityLifecycleCallbacks> a) { IActivityLifecycleCallbacks[] cs; lock (Callbacks) cs = Callbacks.ToArray(); foreach (var c in cs) a(c); }
    }

    /// <summary>A screen. The host moves it through created, started, resumed and back down to destroyed.</summary>
    public class Activity : ContextThemeWrapper
    {
        internal enum State { None, Created, Started, Resumed, Destroyed }
        internal State LifeState;
        internal Activity Caller;
        internal int RequestCode = -1;
        Result resultCode = Result.Canceled;
        Intent resultData;
        bool backTracking, everStopped;
        LayoutInflater inflater;
        Window window;
        string title;

        public Activity() { }
        protected Activity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Intent Intent { get; set; }
        public Application Application => AppHost.Application;
        public override Context ApplicationContext => AppHost.Application ?? (Context)this;
        public Window Window => window ??= new Window(this);
        public IWindowManager WindowManager => (IWindowManager)AppHost.GetSystemService(this, WindowService);
        public virtual LayoutInflater LayoutInflater => inflater ??= new ActivityInflater(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public Java.Lang.Class Class => new Java.Lang.Class(GetType());
        public ComponentName ComponentName => new ComponentName(this, GetType());
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => LifeState == State.Destroyed;
        public View CurrentFocus => Window.CurrentFocus;
        internal IMenu OptionsMenu { get; private set; }
        public string Title { get => title ?? GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? GetType().Name; set => title = value; }
        public void SetTitle(int titleId) => Title = Resources.GetString(titleId);
        /// <summary>
        /// The orientation is only stored here. Android would rotate the screen and, unless the
        /// activity handles the change itself, recreate it.
        /// </summary>
        public ScreenOrientation RequestedOrientation { get; set; }

        public override Java.Lang.Object GetSystemService(string name) => name == LayoutInflaterService ? LayoutInflater : base.GetSystemService(name);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnAttachedToWindow() { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnUserInteraction() { }

        /// <summary>Finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Back is tracked on the way down and acted on when released.</summary>
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back) { backTracking = true; return true; }
            return false;
        }

        public virtual bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !backTracking) return false;
            backTracking = false;
            OnBackPressed();
            return true;
        }

        /// <summary>The focused view sees the key first, then the activity.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            OnUserInteraction();
            if (CurrentFocus?.DispatchKeyEvent(e) == true) return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual void SetContentView(int layoutResID) { Window.ContentParent.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Window.ContentParent, true); }
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; Window.SetContentView(view); }
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        public override void StartActivity(Intent intent) => AppHost.StartActivity(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void StartActivityForResult(Intent intent, int requestCode) => AppHost.StartActivity(this, intent, requestCode);
        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }

        /// <summary>Marks the activity finishing; the host destroys it on the UI thread.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Looper.MainLooper.Post(() => AppHost.Destroy(this));
        }

        public void FinishAffinity() { foreach (var a in AppHost.Activities) a.Finish(); }
        /// <summary>
        /// Here nonRoot is ignored and the call always returns true. Android moves the task only
        /// when nonRoot is true or this activity is the task's root, and returns false otherwise.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) { AppHost.MoveTaskToBack(); return true; }
        public void Recreate() => Looper.MainLooper.Post(() => AppHost.Recreate(this));
        public void InvalidateOptionsMenu() => Looper.MainLooper.Post(() => { if (LifeState == State.Resumed) CreateOptionsMenu(); });
        public void RunOnUiThread(Action action) { if (Looper.MainLooper.IsCurrentThread) action(); else Looper.MainLooper.Post(action); }
        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        /// <summary>The host device grants every permission an app asks for.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
            => Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Permission.Granted).ToArray()));
        /// <summary>
        /// Every permission reads as granted here. Android gives Denied for a dangerous permission
        /// the user has not granted.
        /// </summary>
        public Permission CheckSelfPermission(string permission) => Permission.Granted;
        /// <summary>
        /// This always gives false. Android gives true after the user has denied the permission
        /// without choosing not to be asked again.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        // Steps driven by the host, one lifecycle state at a time.
        internal void PerformCreate(Bundle saved)
        {
            LifeState = State.Created;
            OnCreate(saved);
            AppHost.Application?.Each(c => c.OnActivityCreated(this, saved));
            HostStateChanged();
        }

        internal void PerformStart(Bundle saved)
        {
            if (everStopped) OnRestart();
            LifeState = State.Started;
            OnStart();
            if (saved != null) OnRestoreInstanceState(saved);
            if (!everStopped) OnPostCreate(saved);
            AppHost.Application?.Each(c => c.OnActivityStarted(this));
            HostStateChanged();
        }

        internal void PerformResume()
        {
            LifeState = State.Resumed;
            OnResume();
            OnPostResume();
            AppHost.Application?.Each(c => c.OnActivityResumed(this));
            HostStateChanged();
            if (OptionsMenu == null) CreateOptionsMenu();
            OnWindowFocusChanged(true);
            Window.DecorView.ViewTreeObserver.DispatchWindowFocus(true);
        }

        internal void PerformPause()
        {
            OnWindowFocusChanged(false);
            Window.DecorView.ViewTreeObserver.DispatchWindowFocus(false);
            LifeState = State.Started;
            HostStateChanged();
            OnPause();
            AppHost.Application?.Each(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            LifeState = State.Created;
            everStopped = true;
            HostStateChanged();
            OnStop();
            AppHost.Application?.Each(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            LifeState = State.Destroyed;
            HostStateChanged();
            OnDestroy();
            AppHost.Application?.Each(c => c.OnActivityDestroyed(this));
        }

        internal Bundle PerformSaveState()
        {
            var b = new Bundle();
            OnSaveInstanceState(b);
            AppHost.Application?.Each(c => c.OnActivitySaveInstanceState(this, b));
            return b;
        }

        internal void PerformNewIntent(Intent intent) { Intent = intent; OnNewIntent(intent); }
        internal void PerformResult(int requestCode, Result code, Intent data) => OnActivityResult(requestCode, code, data);
        internal (Result, Intent) ResultToSend => (resultCode, resultData);

        /// <summary>Tells fragments hosted by this activity that its state changed.</summary>
        internal virtual void HostStateChanged() { }

        internal void CreateOptionsMenu()
        {
            var menu = new MenuBuilder(this);
            if (OnCreateOptionsMenu(menu) && DispatchCreateOptionsMenu(menu)) OptionsMenu = menu;
            else OptionsMenu = new MenuBuilder(this);
            OnPrepareOptionsMenu(OptionsMenu);
        }

        internal virtual bool DispatchCreateOptionsMenu(IMenu menu) => true;

        /// <summary>An options-menu pick: the activity first, then its fragments.</summary>
        internal virtual bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);

        sealed class ActivityInflater : LayoutInflater
        {
            public ActivityInflater(Context context) : base(context) { }
        }
    }

    public class Service : ContextWrapper
    {
        public Service() { }
        protected Service(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Application Application => AppHost.Application;
        public virtual void OnCreate() { }
        [return: GeneratedEnum]
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        /// <summary>
        /// This gives null by default. In Android, Service declares OnBind abstract, so every
        /// service must implement it.
        /// </summary>
        public virtual IBinder OnBind(Intent intent) => null;
        public virtual void OnDestroy() { }
        public void StopSelf() => AppHost.StopService(new Intent(this, GetType()));
        /// <summary>
        /// Here startId is ignored, so the service stops at once. Android stops it only when
        /// startId matches the most recent start request.
        /// </summary>
        public void StopSelf(int startId) => StopSelf();
        /// <summary>
        /// This only prints the notification. Android posts it and raises the service to foreground
        /// priority.
        /// </summary>
        public void StartForeground(int id, Notification notification) => AppHost.Print($"[service] {GetType().Name} in foreground: {notification}");
        /// <summary>
        /// This does nothing. Android ends the foreground state and, when asked, removes the
        /// notification.
        /// </summary>
        public void StopForeground(bool removeNotification) { }
    }

    /// <summary>A window over the current screen; while shown the device shows it.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool created;
        IDialogInterfaceOnKeyListener keyListener;
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;

        public Dialog(Context context) : this(context, 0) { }
        /// <summary>
        /// Here themeResId is dropped. Android builds the dialog's context with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) { Context = context; Window = new Window(context); }

        public Context Context { get; }
        public Window Window { get; }
        public Activity OwnerActivity => Context as Activity ?? (Context as ContextWrapper)?.BaseContext as Activity;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
        public string Title { get; private set; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public virtual void SetTitle(string title) => Title = title;
        public void SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        public void SetContentView(int layoutResID) { Window.ContentParent.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Window.ContentParent, true); }
        public void SetContentView(View view) => Window.SetContentView(view);
        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);
        public View FindViewById(int id) => Window.FindViewById(id);
        public void SetOnKeyListener(IDialogInterfaceOnKeyListener l) => keyListener = l;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener l) => dismissListener = l;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener l) => cancelListener = l;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }

        public virtual void Show()
        {
            void Do()
            {
                if (IsShowing) return;
                if (!created) { created = true; OnCreate(null); }
                OnStart();
                IsShowing = true;
                AppHost.PushDialog(this);
                ShowEvent?.Invoke(this, EventArgs.Empty);
            }
            if (Looper.MainLooper.IsCurrentThread) Do(); else Looper.MainLooper.Post(Do);
        }

        public void Hide() { IsShowing = false; AppHost.RemoveDialog(this); }

        public virtual void Dismiss()
        {
            void Do()
            {
                if (!IsShowing) return;
                IsShowing = false;
                AppHost.RemoveDialog(this);
                OnStop();
                dismissListener?.OnDismiss(this);
                DismissEvent?.Invoke(this, EventArgs.Empty);
            }
            if (Looper.MainLooper.IsCurrentThread) Do(); else Looper.MainLooper.Post(Do);
        }

        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

        /// <summary>The key listener sees keys first; an unhandled Back cancels a cancelable dialog.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (keyListener?.OnKey(this, e.KeyCode, e) == true) return true;
            if (Window.CurrentFocus?.DispatchKeyEvent(e) == true) return true;
            if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up) { OnBackPressed(); return true; }
            return false;
        }
    }

    /// <summary>A dialog with a title, message, optional view and up to three buttons (ids android:button1..3).</summary>
    public class AlertDialog : Dialog
    {
        readonly LinearLayout panel;
        readonly TextView message;
        readonly FrameLayout custom;
        readonly LinearLayout buttons;

        protected internal AlertDialog(Context context) : base(context)
        {
            panel = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
            message = new TextView(context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
            custom = new FrameLayout(context) { Id = Android.Resource.Id.Custom };
            buttons = new LinearLayout(context);
            panel.AddView(message);
            panel.AddView(custom);
            panel.AddView(buttons);
            Window.SetContentView(panel);
        }

        public void SetMessage(string text) { message.Text = text; message.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible; }
        public void SetView(View view) { custom.RemoveAllViews(); if (view != null) custom.AddView(view); }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var id = whichButton switch { -1 => Android.Resource.Id.Button1, -2 => Android.Resource.Id.Button2, _ => Android.Resource.Id.Button3 };
            if (buttons.FindViewById(id) is { } old) buttons.RemoveView(old);
            var b = new Button(Context) { Id = id, Text = text };
            b.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(whichButton)); Dismiss(); };
            buttons.AddView(b);
        }

        public void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => SetButton((int)which, text, handler);
        /// <summary>
        /// Any value other than -1 or -2 gives the neutral button here. Android's GetButton gives
        /// null for a value that names no button.
        /// </summary>
        public Button GetButton(int whichButton) => FindViewById<Button>(whichButton switch { -1 => Android.Resource.Id.Button1, -2 => Android.Resource.Id.Button2, _ => Android.Resource.Id.Button3 });

        internal void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            var list = new LinearLayout(Context) { Orientation = Android.Widget.Orientation.Vertical, Id = Android.Resource.Id.List };
            for (int i = 0; i < items.Length; i++)
            {
                var which = i;
                var row = new TextView(Context) { Text = items[i], Clickable = true };
                row.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); };
                list.AddView(row);
            }
            panel.AddView(list, 1);
        }

        public class Builder : Java.Lang.Object
        {
            protected readonly Context context;
            string title, message;
            View view;
            bool cancelable = true;
            IDialogInterfaceOnKeyListener keyListener;
            readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new();
            (string[] Items, EventHandler<DialogClickEventArgs> Handler)? items;
            EventHandler cancelHandler, dismissHandler;

            public Builder(Context context) { this.context = context; }
            /// <summary>
            /// Here themeResId is dropped. Android applies that theme to the dialog it builds.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
            public Context Context => context;
            string S(int id) => context.Resources.GetString(id);
            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(S(titleId));
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(S(messageId));
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetView(int layoutResId) => SetView(LayoutInflater.From(context).Inflate(layoutResId, null));
            /// <summary>
            /// The icon id is ignored and no icon is shown. Android puts the icon in the dialog's
            /// title.
            /// </summary>
            public Builder SetIcon(int iconId) => this;
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetOnKeyListener(IDialogInterfaceOnKeyListener l) { keyListener = l; return this; }
            public Builder SetOnCancelListener(EventHandler handler) { cancelHandler = handler; return this; }
            public Builder SetOnDismissListener(EventHandler handler) { dismissHandler = handler; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-1, text, handler)); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(S(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-2, text, handler)); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(S(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-3, text, handler)); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(S(textId), handler);
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { this.items = (items, handler); return this; }

            protected virtual AlertDialog NewDialog() => new AlertDialog(context);

            public AlertDialog Create()
            {
                var d = NewDialog();
                if (title != null) d.SetTitle(title);
                d.SetMessage(message);
                d.SetView(view);
                d.SetCancelable(cancelable);
                if (keyListener != null) d.SetOnKeyListener(keyListener);
                if (cancelHandler != null) d.CancelEvent += cancelHandler;
                if (dismissHandler != null) d.DismissEvent += dismissHandler;
                foreach (var (which, text, handler) in buttons) d.SetButton(which, text, handler);
                if (items is { } it) d.SetItems(it.Items, it.Handler);
                return d;
            }

            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public class Notification : Java.Lang.Object
    {
        public NotificationFlags Flags { get; set; }
        public NotificationDefaults Defaults { get; set; }
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public override string ToString() => string.IsNullOrEmpty(Title) ? Text : Title + ": " + Text;
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        /// <summary>
        /// Vibration, lights and sound settings are ignored in this stub. Android stores them on
        /// the channel and uses them when notifications on that channel alert.
        /// </summary>
        public void EnableVibration(bool vibration) { }
        public void EnableLights(bool lights) { }
        public void SetSound(Android.Net.Uri sound, Java.Lang.Object audioAttributes) { }
    }

    /// <summary>Notifications are written to the device output.</summary>
    public sealed class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<int, Notification> shown = new();
        readonly Dictionary<string, NotificationChannel> channels = new();
        public void CreateNotificationChannel(NotificationChannel channel) { lock (channels) channels[channel.Id] = channel; }
        public void Notify(int id, Notification notification) { lock (shown) shown[id] = notification; AppHost.Print($"[notification {id}] {notification}"); }
        /// <summary>
        /// The tag is ignored, so a tagged and an untagged notification with the same id replace
        /// each other. Android keys notifications by tag and id together.
        /// </summary>
        public void Notify(string tag, int id, Notification notification) => Notify(id, notification);
        public void Cancel(int id) { bool had; lock (shown) had = shown.Remove(id); if (had) AppHost.Print($"[notification {id} removed]"); }
        public void CancelAll() { lock (shown) foreach (var id in shown.Keys.ToList()) Cancel(id); }
        public IReadOnlyDictionary<int, Notification> Active { get { lock (shown) return new Dictionary<int, Notification>(shown); } }
    }

    /// <summary>An intent to send later: starts an activity, a service or a broadcast.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        enum Kind { Activity, Broadcast, Service }
        readonly Kind kind;
        readonly Context context;
        readonly int requestCode;
        Intent intent;

        PendingIntent(Kind kind, Context context, int requestCode, Intent intent) { this.kind = kind; this.context = context; this.requestCode = requestCode; this.intent = new Intent(intent); }
        /// <summary>
        /// The flags are ignored here. NoCreate still builds an intent where Android would give
        /// null when no match exists, OneShot does not cancel the intent after a send, and
        /// UpdateCurrent and CancelCurrent have no effect.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new(Kind.Activity, context, requestCode, intent);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new(Kind.Broadcast, context, requestCode, intent);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new(Kind.Service, context, requestCode, intent);

        public void Send()
        {
            switch (kind)
            {
                case Kind.Activity: AppHost.StartActivity(context, new Intent(intent).AddFlags(ActivityFlags.NewTask), -1); break;
                case Kind.Broadcast: AppHost.SendBroadcast(new Intent(intent)); break;
                default: AppHost.StartService(context, new Intent(intent)); break;
            }
        }

        /// <summary>
        /// This only removes a scheduled alarm for this intent, and Send still works afterwards.
        /// Android cancels the pending intent itself, so a later Send throws.
        /// </summary>
        public void Cancel() => AppHost.Alarms.Cancel(this);

        /// <summary>Same kind, request code, action and component make the same pending intent.</summary>
        public override bool Equals(object obj) => obj is PendingIntent p && p.kind == kind && p.requestCode == requestCode && p.intent.Action == intent.Action && p.intent.Component?.ClassName == intent.Component?.ClassName;
        /// <summary>
        /// Data, type and categories take no part in this matching. Android also compares them when
        /// deciding whether two pending intents match.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(kind, requestCode, intent.Action, intent.Component?.ClassName);
    }

    /// <summary>Alarms on wall-clock or elapsed time; a due alarm sends its pending intent.</summary>
    public sealed class AlarmManager : Java.Lang.Object
    {
        public const long IntervalFifteenMinutes = 900000, IntervalHalfHour = 1800000, IntervalHour = 3600000, IntervalHalfDay = 43200000, IntervalDay = 86400000;
        readonly Dictionary<PendingIntent, Timer> timers = new();

        /// <summary>
        /// Alarms here run on a timer inside this process, so they are lost when the process ends
        /// and wakeup types wake nothing. Android keeps alarms in the system until reboot.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, Timeout.Infinite, operation);
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, Timeout.Infinite, operation);
        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, Timeout.Infinite, operation);
        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, Timeout.Infinite, operation);
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, intervalMillis, operation);
        /// <summary>
        /// This fires at the exact interval. Android may shift inexact repeating alarms to batch
        /// them with others.
        /// </summary>
        public void SetInexactRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, intervalMillis, operation);

        void Schedule(AlarmType type, long triggerAt, long interval, PendingIntent operation)
        {
            var now = type is AlarmType.Rtc or AlarmType.RtcWakeup ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : System.Environment.TickCount64;
            Cancel(operation);
            var due = Math.Max(0, triggerAt - now);
            lock (timers) timers[operation] = new Timer(_ => operation.Send(), null, due, interval);
        }

        public void Cancel(PendingIntent operation)
        {
            lock (timers) if (timers.Remove(operation, out var t)) t.Dispose();
        }
    }

    public sealed class UiModeManager : Java.Lang.Object
    {
        /// <summary>Night mode goes into the configuration's night bits.</summary>
        public UiNightMode NightMode
        {
            get => (Resources.System.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes ? UiNightMode.Yes : UiNightMode.No;
            // Setting Auto stores the night-off bits, and the getter never returns Auto. Android
            // keeps Auto as the mode and returns it.
            set => Resources.System.Configuration.UiMode = (Resources.System.Configuration.UiMode & ~UiMode.NightMask) | (value == UiNightMode.Yes ? UiMode.NightYes : UiMode.NightNo);
        }
        public UiMode CurrentModeType => Resources.System.Configuration.UiMode & UiMode.TypeMask;
        /// <summary>
        /// The flags are ignored here. On Android, GoCarHome also launches the car-mode home
        /// screen.
        /// </summary>
        public void EnableCarMode(EnableCarModeFlags flags) => SetType(UiMode.TypeCar);
        public void DisableCarMode(DisableCarModeFlags flags) => SetType(UiMode.TypeNormal);
        static void SetType(UiMode type) => Resources.System.Configuration.UiMode = (Resources.System.Configuration.UiMode & ~UiMode.TypeMask) | type;
    }
}
