// Stands in for AndroidX (AppCompat, Fragment, RecyclerView, DrawerLayout, Core) as a plain host stand-in: fragments
// and dialog fragments run their lifecycle with their activity, transactions and the back stack work, recycler rows
// are built by their adapter. Written from the app's calls.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity
    {
        public ComponentActivity() { }
        protected ComponentActivity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>An activity hosting fragments: they follow its state, share its menu and its back key.</summary>
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager fragments;
        public FragmentActivity() { }
        protected FragmentActivity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);

        internal override void HostStateChanged() => fragments?.MoveAll();
        internal override bool DispatchCreateOptionsMenu(IMenu menu) { fragments?.CreateOptionsMenu(menu, MenuInflater); return true; }
        internal override bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item) || (fragments?.OptionsItemSelected(item) ?? false);

        /// <summary>Pops the fragment back stack first; finishes when it is empty.</summary>
        public override void OnBackPressed()
        {
            if (fragments != null && fragments.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal int State;
        internal bool HandedOver;
        internal int ContainerId;
        internal FragmentManager Manager;
        FragmentManager children;
        bool hasOptionsMenu;

        public Fragment() { }
        protected Fragment(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public FragmentActivity Activity => Manager?.Host;
        public Context Context => Activity;
        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");
        public View View { get; private set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id => ContainerId;
        public bool IsAdded => Manager != null && State > 0;
        public bool IsHidden { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsShown;
        public bool IsResumed => State >= 4;
        /// <summary>
        /// True whenever the fragment has no manager, so also before it is first added; AndroidX's
        /// IsDetached is true only after a detach transaction.
        /// </summary>
        public bool IsDetached => Manager == null;
        public bool IsRemoving { get; internal set; }
        public bool RetainInstance { get; set; }
        public bool HasOptionsMenu { get => hasOptionsMenu; set { hasOptionsMenu = value; if (IsAdded) Activity?.InvalidateOptionsMenu(); } }
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;
        public FragmentManager ParentFragmentManager => Manager;
        public FragmentManager FragmentManager => Manager;
        public FragmentManager ChildFragmentManager => children ??= new FragmentManager(null, this);
        public LayoutInflater LayoutInflater { get; private set; }
        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public View RequireView() => View ?? throw new Java.Lang.IllegalStateException($"Fragment {this} did not return a View.");
        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState) => Activity.LayoutInflater;
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>Moves up or down one state at a time: 1 created, 2 view created, 3 started, 4 resumed.</summary>
        internal void MoveToState(int target)
        {
            while (State < target)
            {
                switch (State)
                {
                    // Saved state is always null here and nothing calls OnSaveInstanceState.
                    // AndroidX saves fragment state and passes it to OnCreate and the view
                    // callbacks after a recreation.
                    case 0: OnAttach(Activity); if (!HandedOver) OnCreate(null); HandedOver = false; break;
                    case 1: CreateView(); break;
                    case 2: OnStart(); break;
                    case 3: OnResume(); break;
                }
                State++;
                children?.MoveAll();
            }
            while (State > target)
            {
                State--;
                children?.MoveAll();
                switch (State)
                {
                    case 3: OnPause(); break;
                    case 2: OnStop(); break;
                    case 1: DestroyView(); break;
                    case 0: OnDestroy(); OnDetach(); break;
                }
            }
        }

        void CreateView()
        {
            LayoutInflater = OnGetLayoutInflater(null);
            var container = ContainerId == 0 ? null : Manager.FindContainer(ContainerId);
            View = OnCreateView(LayoutInflater, container, null);
            if (View != null)
            {
                if (container != null) { if (View.Parent is ViewGroup p) p.RemoveView(View); container.AddView(View); }
                if (IsHidden) View.Visibility = ViewStates.Gone;
                OnViewCreated(View, null);
            }
            OnActivityCreated(null);
            OnViewStateRestored(null);
            ViewReady();
        }

        private protected virtual void ViewReady() { }

        void DestroyView()
        {
            OnDestroyView();
            if (View?.Parent is ViewGroup p) p.RemoveView(View);
            ViewGone();
            View = null;
        }

        private protected virtual void ViewGone() { }

        internal void CreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (HasOptionsMenu && !IsHidden) OnCreateOptionsMenu(menu, inflater);
            children?.CreateOptionsMenu(menu, inflater);
        }

        internal bool OptionsItemSelected(IMenuItem item) => (HasOptionsMenu && !IsHidden && OnOptionsItemSelected(item)) || (children?.OptionsItemSelected(item) ?? false);
        internal int HostState => Manager == null ? 0 : Math.Min(Manager.HostState, IsRemoving ? 0 : 4);
    }

    /// <summary>A fragment shown as a dialog: made in OnCreateDialog, shown on start, dismissed with the fragment.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        bool cancelable = true, dismissed;

        public DialogFragment() { }
        protected DialogFragment(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;
        public bool Cancelable { get => cancelable; set { cancelable = value; Dialog?.SetCancelable(value); } }
        public int Theme { get; private set; }
        /// <summary>
        /// The style argument is dropped and only the theme is kept; AndroidX also applies the
        /// style, for example hiding the dialog title for STYLE_NO_TITLE.
        /// </summary>
        public void SetStyle(int style, int theme) => Theme = theme;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public virtual void OnCancel(IDialogInterface dialog) { }

        /// <summary>By default a dismissed dialog removes its fragment.</summary>
        public virtual void OnDismiss(IDialogInterface dialog) { if (!dismissed) DismissInternal(); }

        public void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public int Show(FragmentTransaction transaction, string tag) { dismissed = false; transaction.Add(this, tag); return transaction.Commit(); }
        public void ShowNow(FragmentManager manager, string tag) { dismissed = false; manager.BeginTransaction().Add(this, tag).CommitNow(); }
        public virtual void Dismiss() => DismissInternal();
        public virtual void DismissAllowingStateLoss() => DismissInternal();

        /// <summary>
        /// Always removes the fragment with a new transaction. AndroidX instead pops the back stack
        /// when the dialog was shown through a transaction that was added to it.
        /// </summary>
        void DismissInternal()
        {
            if (dismissed) return;
            dismissed = true;
            Dialog?.Dismiss();
            if (Manager != null) Manager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (!ShowsDialog) return base.OnGetLayoutInflater(savedInstanceState);
            Dialog = OnCreateDialog(savedInstanceState);
            Dialog.SetCancelable(cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
            return LayoutInflater.From(Dialog.Context);
        }

        private protected override void ViewReady()
        {
            if (ShowsDialog && View != null && View.Parent == null) Dialog.SetContentView(View);
        }

        public override void OnStart() { if (Dialog != null && !dismissed) Dialog.Show(); }
        public override void OnStop() => Dialog?.Hide();

        /// <summary>The dialog goes with the view; the fragment stays added, so a later dismiss still removes it.</summary>
        private protected override void ViewGone()
        {
            if (Dialog == null) return;
            var wasDismissed = dismissed;
            dismissed = true;
            Dialog.Dismiss();
            Dialog = null;
            dismissed = wasDismissed;
        }
    }

    /// <summary>Adds, replaces and removes fragments of an activity (or of a parent fragment), with a back stack.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> added = new();
        readonly List<FragmentTransaction> backStack = new();
        readonly Queue<FragmentTransaction> pending = new();

        internal FragmentManager(FragmentActivity host, Fragment parent) { this.host = host; this.parent = parent; }
        readonly FragmentActivity host;
        readonly Fragment parent;
        internal FragmentActivity Host => host ?? parent?.Activity;

        /// <summary>The state fragments here follow: the activity's (1 created, 3 started, 4 resumed) or the parent fragment's.</summary>
        internal int HostState => parent != null ? parent.State : host.LifeState switch
        {
            Android.App.Activity.State.Created => 1, Android.App.Activity.State.Started => 3, Android.App.Activity.State.Resumed => 4, _ => 0
        };

        public IList<Fragment> Fragments => added.ToList();
        public int BackStackEntryCount => backStack.Count;
        public bool IsDestroyed => HostState == 0 && (host?.IsDestroyed ?? parent.State == 0);
        public FragmentTransaction BeginTransaction() => new(this);
        /// <summary>
        /// Only added fragments are searched; AndroidX also finds a removed fragment that a back
        /// stack entry still holds.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.ContainerId == id);

        internal ViewGroup FindContainer(int id) => (parent != null ? parent.View?.FindViewById(id) : host.FindViewById(id)) as ViewGroup;

        internal int Enqueue(FragmentTransaction t)
        {
            lock (pending) pending.Enqueue(t);
            Looper.MainLooper.Post(() => ExecutePendingTransactions());
            // The id is the back stack's size at commit time, so back stack transactions committed
            // before the queue runs share one id; AndroidX gives each of them its own index.
            return t.AddToStack ? backStack.Count : -1;
        }

        public bool ExecutePendingTransactions()
        {
            var any = false;
            while (true)
            {
                FragmentTransaction t;
                lock (pending) { if (pending.Count == 0) break; t = pending.Dequeue(); }
                t.Run(false);
                if (t.AddToStack) backStack.Add(t);
                any = true;
            }
            if (any) InvalidateMenu();
            return any;
        }

        public void PopBackStack() => Looper.MainLooper.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (backStack.Count == 0) return false;
            var t = backStack[^1];
            backStack.RemoveAt(backStack.Count - 1);
            t.Run(true);
            InvalidateMenu();
            return true;
        }

        void InvalidateMenu() { if (Host?.LifeState == Android.App.Activity.State.Resumed) Host.InvalidateOptionsMenu(); }

        internal void AddFragment(Fragment f, int containerId, string tag)
        {
            f.Manager = this;
            f.IsRemoving = false;
            if (containerId != 0) f.ContainerId = containerId;
            if (tag != null) f.Tag = tag;
            // Adding a fragment that is already added only updates its container and tag here;
            // AndroidX throws IllegalStateException.
            if (!added.Contains(f)) added.Add(f);
            f.MoveToState(f.HostState);
        }

        internal void RemoveFragment(Fragment f)
        {
            if (!added.Remove(f)) return;
            f.IsRemoving = true;
            f.MoveToState(0);
            f.Manager = null;
        }

        internal void SetHidden(Fragment f, bool hidden)
        {
            if (f.IsHidden == hidden) return;
            f.IsHidden = hidden;
            if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
        }

        internal List<Fragment> InContainer(int id) => added.Where(f => f.ContainerId == id && id != 0).ToList();

        internal void MoveAll() { foreach (var f in added.ToList()) f.MoveToState(f.HostState); }

        /// <summary>
        /// A recreated activity (configuration change) gets the retained fragments of the old one, as AndroidX keeps
        /// them: detached from the old host, attached to the new one without being created again.
        /// </summary>
        internal void TakeRetainedFrom(FragmentManager old)
        {
            foreach (var f in old.added.Where(f => f.RetainInstance).ToList())
            {
                f.MoveToState(1);
                f.OnDetach();
                old.added.Remove(f);
                (f.State, f.HandedOver, f.Manager) = (0, true, this);
                added.Add(f);
            }
        }
        internal void CreateOptionsMenu(IMenu menu, MenuInflater inflater) { foreach (var f in added.ToList()) f.CreateOptionsMenu(menu, inflater); }
        internal bool OptionsItemSelected(IMenuItem item) => added.ToList().Any(f => f.OptionsItemSelected(item));
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        enum Op { Add, Replace, Remove, Hide, Show }
        readonly FragmentManager manager;
        readonly List<(Op Op, int Container, Fragment Fragment, string Tag, List<Fragment> Removed)> ops = new();
        bool committed;
        internal bool AddToStack { get; private set; }

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        FragmentTransaction Do(Op op, int container, Fragment f, string tag) { ops.Add((op, container, f, tag, new List<Fragment>())); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Op.Add, containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Op.Add, containerViewId, fragment, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Do(Op.Add, 0, fragment, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Op.Replace, containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Op.Replace, containerViewId, fragment, tag);
        public FragmentTransaction Remove(Fragment fragment) => Do(Op.Remove, 0, fragment, null);
        public FragmentTransaction Hide(Fragment fragment) => Do(Op.Hide, 0, fragment, null);
        public FragmentTransaction Show(Fragment fragment) => Do(Op.Show, 0, fragment, null);
        public FragmentTransaction AddToBackStack(string name) { AddToStack = true; return this; }
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        /// <summary>Runs on the UI thread after the current work.</summary>
        public int Commit() { Check(); return manager.Enqueue(this); }
        /// <summary>
        /// Same as Commit, because no state is ever saved here. AndroidX's Commit throws
        /// IllegalStateException once the host has saved its state, which this variant allows.
        /// </summary>
        public int CommitAllowingStateLoss() => Commit();
        /// <summary>
        /// Runs at once and never joins the back stack, even after AddToBackStack; AndroidX throws
        /// IllegalStateException for CommitNow on a transaction added to the back stack.
        /// </summary>
        public void CommitNow() { Check(); Run(false); }
        public void CommitNowAllowingStateLoss() => CommitNow();
        void Check() { if (committed) throw new Java.Lang.IllegalStateException("commit already called"); committed = true; }

        internal void Run(bool reverse)
        {
            foreach (var (op, container, f, tag, removed) in reverse ? Enumerable.Reverse(ops) : ops)
                switch (op)
                {
                    case Op.Add when !reverse: manager.AddFragment(f, container, tag); break;
                    case Op.Add: manager.RemoveFragment(f); break;
                    case Op.Replace when !reverse:
                        removed.Clear();
                        foreach (var old in manager.InContainer(container).Where(o => o != f)) { removed.Add(old); manager.RemoveFragment(old); }
                        manager.AddFragment(f, container, tag);
                        break;
                    case Op.Replace:
                        manager.RemoveFragment(f);
                        foreach (var old in removed) manager.AddFragment(old, container, null);
                        break;
                    case Op.Remove when !reverse: manager.RemoveFragment(f); break;
                    case Op.Remove: manager.AddFragment(f, f.ContainerId, f.Tag); break;
                    case Op.Hide: manager.SetHidden(f, !reverse); break;
                    case Op.Show: manager.SetHidden(f, reverse); break;
                }
        }
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>The bar on top of an activity: title, up button and custom view.</summary>
    public class ActionBar : Java.Lang.Object
    {
        public const int NavigationModeStandard = 0, NavigationModeList = 1, NavigationModeTabs = 2;
        readonly Context context;
        internal ActionBar(Context context) { this.context = context; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int NavigationMode { get; set; }
        public bool IsShowing { get; private set; } = true;
        public View CustomView { get; private set; }
        public bool DisplayHomeAsUp { get; private set; }
        public bool DisplayShowTitle { get; private set; } = true;
        public bool DisplayShowCustom { get; private set; }
        public float Elevation { get; set; }
        public void SetTitle(int resId) => Title = context.Resources.GetString(resId);
        public void SetSubtitle(int resId) => Subtitle = context.Resources.GetString(resId);
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitle = showTitle;
        public void SetDisplayShowCustomEnabled(bool showCustom) => DisplayShowCustom = showCustom;
        public void SetDisplayUseLogoEnabled(bool useLogo) { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void SetHomeAsUpIndicator(Drawable indicator) { }
        public void SetIcon(int resId) { }
        public void SetIcon(Drawable icon) { }
        public void SetLogo(int resId) { }
        public void SetBackgroundDrawable(Drawable d) { }
        public void SetCustomView(View view) => CustomView = view;
        public void SetCustomView(int resId) => CustomView = LayoutInflater.From(context).Inflate(resId, null);
        public void Hide() => IsShowing = false;
        public void Show() => IsShowing = true;
    }

    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        ActionBar actionBar;
        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// Always gives a bar, made on first use with the activity's title; AndroidX returns null
        /// when the theme has no action bar and none was set.
        /// </summary>
        public ActionBar SupportActionBar => actionBar ??= new ActionBar(this) { Title = Title };
        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
        /// <summary>
        /// Always presses back and returns true; AndroidX navigates to the parent activity declared
        /// for this one and returns false when there is none.
        /// </summary>
        public virtual bool OnSupportNavigateUp() { OnBackPressed(); return true; }
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context) { }
            public Builder(Context context, int themeResId) : base(context) { }
            protected override Android.App.AlertDialog NewDialog() => new AlertDialog(context);
            public new Builder SetTitle(string title) { base.SetTitle(title); return this; }
            public new Builder SetTitle(int titleId) { base.SetTitle(titleId); return this; }
            public new Builder SetMessage(string message) { base.SetMessage(message); return this; }
            public new Builder SetMessage(int messageId) { base.SetMessage(messageId); return this; }
            public new Builder SetView(View view) { base.SetView(view); return this; }
            public new Builder SetCancelable(bool cancelable) { base.SetCancelable(cancelable); return this; }
            public new Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton(text, handler); return this; }
            public new Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton(text, handler); return this; }
            public new Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetNeutralButton(text, handler); return this; }
            public new AlertDialog Create() => (AlertDialog)base.Create();
            public new AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    /// <summary>Opens and closes the start drawer from the action bar's home button.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.Widget.DrawerLayout.IDrawerListener
    {
        readonly DrawerLayout.Widget.DrawerLayout drawer;
        public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { drawer = drawerLayout; }
        public bool DrawerIndicatorEnabled { get; set; } = true;
        public void SyncState() { }
        public void OnConfigurationChanged(Configuration newConfig) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void SetHomeAsUpIndicator(Drawable indicator) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled) return false;
            // Lock modes are not checked here; AndroidX's toggle neither closes a drawer that is
            // locked open nor opens one that is locked closed.
            if (drawer.IsDrawerVisible((int)GravityFlags.Start)) drawer.CloseDrawer((int)GravityFlags.Start); else drawer.OpenDrawer((int)GravityFlags.Start);
            return true;
        }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }

    public static class AppCompatDelegate
    {
        public const int ModeNightNo = 1, ModeNightYes = 2, ModeNightFollowSystem = -1;
        /// <summary>
        /// Starts at follow-system, and setting it restyles nothing; AndroidX starts at
        /// MODE_NIGHT_UNSPECIFIED and applies a new mode to running activities.
        /// </summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>A layout whose children with layout_gravity start/end are drawers, open or closed.</summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0, LockModeLockedClosed = 1, LockModeLockedOpen = 2;
        readonly List<IDrawerListener> listeners = new();
        readonly HashSet<View> open = new();
        readonly Dictionary<int, int> lockModes = new();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DrawerLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);
        public void RemoveDrawerListener(IDrawerListener listener) => listeners.Remove(listener);
        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        /// <summary>
        /// Start is always taken as left (3) and end as right (5), as in a left-to-right layout,
        /// while AndroidX swaps them for right-to-left. For example, 0x800005 &amp; 7 is 5, so end
        /// picks the right drawer.
        /// </summary>
        static int Side(int gravity) => (gravity & 7) == 5 || (gravity & 0x800005) == 0x800005 ? 5 : 3;
        int GravityOf(View child) => child.LayoutParameters is LayoutParams { Gravity: not 0 } lp ? Side(lp.Gravity) : 0;
        View Drawer(int gravity) => Enumerable.Range(0, ChildCount).Select(GetChildAt).FirstOrDefault(c => GravityOf(c) == Side(gravity));
        /// <summary>True for a child that is a drawer.</summary>
        public bool IsDrawerView(View child) => GravityOf(child) != 0;

        /// <summary>
        /// A gravity with no drawer is ignored here, where AndroidX throws
        /// IllegalArgumentException; the view overload also accepts a view that is not a drawer.
        /// </summary>
        public void OpenDrawer(int gravity) { if (Drawer(gravity) is { } d) OpenDrawer(d); }
        public void OpenDrawer(View drawerView)
        {
            if (!open.Add(drawerView)) return;
            // The drawer jumps straight to fully open: one slide call at 1, then opened and idle.
            // AndroidX animates the drawer and reports many slide offsets along the way.
            foreach (var l in listeners.ToList()) { l.OnDrawerSlide(drawerView, 1f); l.OnDrawerOpened(drawerView); l.OnDrawerStateChanged(0); }
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawerView));
        }
        public void CloseDrawer(int gravity) { if (Drawer(gravity) is { } d) CloseDrawer(d); }
        public void CloseDrawer(View drawerView)
        {
            if (!open.Remove(drawerView)) return;
            foreach (var l in listeners.ToList()) { l.OnDrawerSlide(drawerView, 0f); l.OnDrawerClosed(drawerView); l.OnDrawerStateChanged(0); }
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawerView));
        }
        public void CloseDrawers() { foreach (var d in open.ToList()) CloseDrawer(d); }
        public bool IsDrawerOpen(int gravity) => Drawer(gravity) is { } d && open.Contains(d);
        public bool IsDrawerOpen(View drawer) => open.Contains(drawer);
        public bool IsDrawerVisible(int gravity) => IsDrawerOpen(gravity);
        public bool IsDrawerVisible(View drawer) => open.Contains(drawer);
        public int GetDrawerLockMode(int edgeGravity) => lockModes.TryGetValue(Side(edgeGravity), out var m) ? m : LockModeUnlocked;
        /// <summary>
        /// Only stores the mode; AndroidX also closes the drawer for LockModeLockedClosed and opens
        /// it for LockModeLockedOpen.
        /// </summary>
        public void SetDrawerLockMode(int lockMode) { lockModes[3] = lockModes[5] = lockMode; }
        public void SetDrawerLockMode(int lockMode, int edgeGravity) => lockModes[Side(edgeGravity)] = lockMode;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            internal LayoutParams(IAttributeSet attrs) : base(attrs)
            {
                // Only a single start, left, end or right word is read, so a value such as
                // start|center_vertical leaves the child a non-drawer; AndroidX parses every
                // gravity flag.
                Gravity = attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_gravity") switch { "start" => 0x800003, "left" => 3, "end" => 0x800005, "right" => 5, _ => 0 };
            }
            public int Gravity { get; set; }
        }

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }

        public class DrawerOpenedEventArgs : EventArgs { public DrawerOpenedEventArgs(View drawerView) { DrawerView = drawerView; } public View DrawerView { get; } }
        public class DrawerClosedEventArgs : EventArgs { public DrawerClosedEventArgs(View drawerView) { DrawerView = drawerView; } public View DrawerView { get; } }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>A list whose rows (all of them, up to a limit) are view holders made and bound by its adapter.</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1, Horizontal = 0, Vertical = 1, ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
        const int MaxRows = 200;
        Adapter adapter;
        LayoutManager layout;
        readonly List<ItemDecoration> decorations = new();
        readonly List<OnScrollListener> scrollListeners = new();
        readonly Dictionary<View, ViewHolder> holders = new();
        AdapterDataObserver observer;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected RecyclerView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public int ScrollState { get; private set; }
        public bool HasFixedSize { get; private set; }
        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;
        public bool NestedScrollingEnabled { get; set; } = true;
        public Adapter GetAdapter() => adapter;

        public virtual void SetAdapter(Adapter value)
        {
            if (adapter != null && observer != null) { adapter.Observers.Remove(observer); adapter.OnDetachedFromRecyclerView(this); }
            adapter = value;
            if (adapter != null) { adapter.Observers.Add(observer ??= new Observer(this)); adapter.OnAttachedToRecyclerView(this); }
            RefreshRows();
        }

        public LayoutManager GetLayoutManager() => layout;
        public void SetLayoutManager(LayoutManager layoutManager) { layout = layoutManager; if (layout != null) layout.Recycler = this; }
        public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);
        public void RemoveItemDecoration(ItemDecoration decor) => decorations.Remove(decor);
        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);
        public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);
        /// <summary>
        /// Nothing moves here: listeners get settling, a scroll of (0, 0) and then idle. AndroidX
        /// scrolls through the layout manager and reports the distance moved.
        /// </summary>
        public void ScrollToPosition(int position) => Scrolled();
        public void SmoothScrollToPosition(int position) => Scrolled();

        internal void Scrolled()
        {
            foreach (var l in scrollListeners.ToList()) { l.OnScrollStateChanged(this, ScrollStateSettling); l.OnScrolled(this, 0, 0); l.OnScrollStateChanged(this, ScrollStateIdle); }
        }

        public View FindChildViewUnder(float x, float y)
        {
            for (int i = ChildCount - 1; i >= 0; i--) { var c = GetChildAt(i); if (x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) return c; }
            return null;
        }

        public ViewHolder GetChildViewHolder(View child) => child != null && holders.TryGetValue(child, out var h) ? h : null;
        public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;
        public int GetChildLayoutPosition(View child) => GetChildViewHolder(child)?.LayoutPosition ?? NoPosition;
        public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.Values.FirstOrDefault(h => h.AdapterPosition == position);

        /// <summary>The touch goes to the list's listeners and own handling first, then to its item touch helpers (swipes).</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            var handled = base.DispatchTouchEvent(e);
            foreach (var helper in decorations.OfType<ItemTouchHelper>().ToList()) handled |= helper.OnTouch(this, e);
            return handled;
        }

        /// <summary>Whether the last touch swiped a row aside (as far as its swipe menu).</summary>
        internal bool SwipeMenuOpened => decorations.OfType<ItemTouchHelper>().Any(h => h.Swiped);

        /// <summary>A draw pass: the item decorations draw under and over the rows.</summary>
        internal void DrawDecorations()
        {
            // The canvas is a new one that is never shown, and this runs only when a swipe ends;
            // AndroidX passes the list's own canvas on every frame.
            var canvas = new Canvas();
            var state = new State { ItemCount = adapter?.ItemCount ?? 0 };
            foreach (var d in decorations.ToList()) d.OnDraw(canvas, this, state);
            foreach (var d in decorations.ToList()) d.OnDrawOver(canvas, this, state);
        }

        internal void RefreshRows()
        {
            foreach (var h in holders.Values) adapter?.OnViewRecycled(h);
            holders.Clear();
            RemoveAllViews();
            if (adapter == null) return;
            for (int i = 0, n = Math.Min(adapter.ItemCount, MaxRows); i < n; i++)
            {
                var type = adapter.GetItemViewType(i);
                var holder = adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.Position = i;
                holder.Owner = this;
                // Payloads are always an empty list, so a payload given to NotifyItemChanged never
                // reaches the adapter, while AndroidX passes it on.
                adapter.OnBindViewHolder(holder, i, new List<Java.Lang.Object>());
                if (holder.ItemView.Parent is ViewGroup p) p.RemoveView(holder.ItemView);
                holders[holder.ItemView] = holder;
                AddView(holder.ItemView, holder.ItemView.LayoutParameters as LayoutParams ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            }
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(attrs);

        sealed class Observer : AdapterDataObserver
        {
            readonly RecyclerView view;
            public Observer(RecyclerView view) { this.view = view; }
            public override void OnChanged() => view.RefreshRows();
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged() { }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<AdapterDataObserver> Observers = new();
            protected Adapter() { }
            protected Adapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoPosition;
            public bool HasStableIds { get; set; }
            public virtual void OnViewRecycled(ViewHolder holder) { }
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public void RegisterAdapterDataObserver(AdapterDataObserver observer) => Observers.Add(observer);
            public void UnregisterAdapterDataObserver(AdapterDataObserver observer) => Observers.Remove(observer);
            /// <summary>Every change rebuilds the rows.</summary>
            public void NotifyDataSetChanged() { foreach (var o in Observers.ToList()) o.OnChanged(); }
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();
            public void NotifyItemChanged(int position, Java.Lang.Object payload) => NotifyDataSetChanged();
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
            public void NotifyItemMoved(int fromPosition, int toPosition) => NotifyDataSetChanged();
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();
            public void NotifyItemRangeInserted(int positionStart, int itemCount) => NotifyDataSetChanged();
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            protected ViewHolder(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
            public View ItemView { get; }
            internal int Position = NoPosition;
            internal RecyclerView Owner;
            public int AdapterPosition => Position;
            public int LayoutPosition => Position;
            public int BindingAdapterPosition => Position;
            public int AbsoluteAdapterPosition => Position;
            public int ItemViewType { get; internal set; }
            public long ItemId => Owner?.adapter?.GetItemId(Position) ?? NoPosition;
            public bool IsRecyclable { get; private set; } = true;
            public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Recycler;
            public int ItemCount => Recycler?.adapter?.ItemCount ?? 0;
            public int ChildCount => Recycler?.ChildCount ?? 0;
            public View GetChildAt(int index) => Recycler?.GetChildAt(index);
            public virtual void ScrollToPosition(int position) => Recycler?.Scrolled();
            public virtual void StartSmoothScroll(SmoothScroller smoothScroller) => Recycler?.Scrolled();
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            internal LayoutParams(IAttributeSet attrs) : base(attrs) { }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
            public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }
            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = NoPosition;
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) : this(context, RecyclerView.Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
        public void ScrollToPositionWithOffset(int position, int offset) => Recycler?.Scrolled();
        /// <summary>
        /// Every built row counts as visible, whatever the list's size on screen, so this gives 0
        /// and the last-visible call gives ChildCount - 1, at most 199; AndroidX reports only the
        /// rows that are on screen.
        /// </summary>
        public int FindFirstVisibleItemPosition() => ChildCount == 0 ? RecyclerView.NoPosition : 0;
        public int FindLastVisibleItemPosition() => ChildCount - 1;
        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
        public int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public const int SnapToStart = -1, SnapToEnd = 1, SnapToAny = 0;
        public LinearSmoothScroller(Context context) { }
        protected virtual int VerticalSnapPreference => SnapToAny;
        protected virtual int HorizontalSnapPreference => SnapToAny;
        public virtual int CalculateDtToFit(int viewStart, int viewEnd, int boxStart, int boxEnd, int snapPreference) => snapPreference switch
        {
            SnapToStart => boxStart - viewStart,
            SnapToEnd => boxEnd - viewEnd,
            _ => boxStart - viewStart > 0 ? boxStart - viewStart : boxEnd - viewEnd < 0 ? boxEnd - viewEnd : 0
        };
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0, Vertical = 1;
        public DividerItemDecoration(Context context, int orientation) { }
        public Drawable Drawable { get; set; }
        public void SetDrawable(Drawable drawable) => Drawable = drawable;
    }

    /// <summary>
    /// Swipe support: a finger moved sideways on a row that its callback lets swipe that way drags the row (the
    /// callback draws it); on release a row dragged past half its width is swiped away, else it is let go back.
    /// Dragging rows to reorder them is not done here.
    /// </summary>
    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1, Down = 2, Left = 4, Right = 8, Start = 16, End = 32, ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2;
        const float TouchSlop = 8;
        RecyclerView.ViewHolder selected;
        float downX, dX;
        public ItemTouchHelper(Callback callback) { TouchCallback = callback; }
        public Callback TouchCallback { get; }
        public void AttachToRecyclerView(RecyclerView recyclerView) => recyclerView?.AddItemDecoration(this);
        /// <summary>Whether the last touch dragged a row sideways.</summary>
        internal bool Swiped { get; private set; }

        internal bool OnTouch(RecyclerView list, MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    selected = list.FindChildViewUnder(e.GetX(), e.GetY()) is { } row ? list.GetChildViewHolder(row) : null;
                    downX = e.GetX();
                    Swiped = false;
                    return false;
                case MotionEventActions.Move when selected != null:
                    dX = e.GetX() - downX;
                    var swipeFlags = TouchCallback.GetMovementFlags(list, selected) >> 8 & 0xff;
                    // Only the Left and Right flags count, so a callback that allows just Start or
                    // End never swipes here; AndroidX turns those flags into left or right by
                    // layout direction.
                    Swiped |= Math.Abs(dX) > TouchSlop && (swipeFlags & (dX < 0 ? Left : Right)) != 0;
                    if (Swiped) TouchCallback.OnChildDraw(new Canvas(), list, selected, dX, 0, ActionStateSwipe, true);
                    return Swiped;
                case MotionEventActions.Up or MotionEventActions.Cancel when selected != null:
                    var holder = selected;
                    selected = null;
                    if (!Swiped) return false;
                    var direction = TouchCallback.ConvertToAbsoluteDirection(dX < 0 ? Left : Right, 0);
                    // Only distance counts, so a fast fling shorter than half the row's width is
                    // let go back; AndroidX also swipes on fling velocity.
                    if (direction != 0 && Math.Abs(dX) >= holder.ItemView.Width / 2f) TouchCallback.OnSwiped(holder, direction);
                    else TouchCallback.OnChildDraw(new Canvas(), list, holder, 0, 0, ActionStateSwipe, false);
                    TouchCallback.ClearView(list, holder);
                    list.DrawDecorations();
                    return true;
                default:
                    return false;
            }
        }

        public abstract class Callback : Java.Lang.Object
        {
            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive) { }
            public virtual int ConvertToAbsoluteDirection(int flags, int layoutDirection) => flags;
            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) { }
            /// <summary>
            /// Puts swipe flags in bits 8-15 and drag flags in bits 16-23 and leaves the low byte
            /// empty; AndroidX also puts both, OR-ed, into the low byte for the idle state. For
            /// example, MakeMovementFlags(0, Left) is 4 &lt;&lt; 8 = 1024 here and 1028 in
            /// AndroidX.
            /// </summary>
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) => swipeFlags << 8 | dragFlags << 16;
        }
    }
}

namespace AndroidX.RecyclerView.Widget.Helper { internal static class NamespaceAnchor { } }

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>The host device grants every permission.</summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
        public static int GetColor(Context context, int id) => context.Resources.ColorValue(id);
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
        public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);
        /// <summary>
        /// Starts a plain service; AndroidX starts a foreground service on API 26 and up, which
        /// must then call StartForeground soon after.
        /// </summary>
        public static void StartForegroundService(Context context, Intent intent) => context.StartService(intent);
    }

    public static class FileProvider
    {
        /// <summary>
        /// No provider paths are checked, and the uri is built from the file alone. AndroidX maps
        /// the file through the provider's configured paths and throws IllegalArgumentException for
        /// a file outside them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.ForFile(file, "content://" + authority);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static ColorStateList GetColorStateList(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColorStateList(id);
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id);
        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.ColorValue(id);
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
        /// <summary>
        /// Always false; on a device this is true after the user has denied the permission once
        /// without choosing not to be asked again.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
        public static void FinishAffinity(Android.App.Activity activity) => activity.FinishAffinity();
    }

    public static class NotificationCompat
    {
        public const int PriorityMin = -2, PriorityLow = -1, PriorityDefault = 0, PriorityHigh = 1, PriorityMax = 2, DefaultSound = 1, DefaultVibrate = 2, DefaultAll = -1;

        public abstract class Style : Java.Lang.Object { internal string Text; }

        public class BigTextStyle : Style
        {
            public BigTextStyle BigText(string text) { Text = text; return this; }
            public BigTextStyle SetBigContentTitle(string title) => this;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new();
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetLargeIcon(Bitmap icon) => this;
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetDefaults(int defaults) { n.Defaults = (NotificationDefaults)defaults; return this; }
            /// <summary>
            /// The big text replaces the content text here; AndroidX keeps the content text for the
            /// collapsed notification and shows the big text when it is expanded.
            /// </summary>
            public Builder SetStyle(Style style) { if (style?.Text != null) n.Text = style.Text; return this; }
            public Builder SetPriority(int priority) => this;
            public Builder SetAutoCancel(bool autoCancel) { if (autoCancel) n.Flags |= NotificationFlags.AutoCancel; return this; }
            public Builder SetOngoing(bool ongoing) { if (ongoing) n.Flags |= NotificationFlags.OngoingEvent; return this; }
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) { if (onlyAlertOnce) n.Flags |= NotificationFlags.OnlyAlertOnce; return this; }
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }
            /// <summary>
            /// Returns the same object on every call, so a setter used after Build changes
            /// notifications that were already built; AndroidX builds a new one each time.
            /// </summary>
            public Notification Build() => n;
        }
    }
}

namespace AndroidX.Core.OS
{
    public class LocaleListCompat : Java.Lang.Object
    {
        readonly Java.Util.Locale[] locales;
        internal LocaleListCompat(params Java.Util.Locale[] locales) { this.locales = locales; }
        public Java.Util.Locale Get(int index) => index < locales.Length ? locales[index] : null;
        public int Size() => locales.Length;
        public bool IsEmpty => locales.Length == 0;
    }

    public static class ConfigurationCompat
    {
        public static LocaleListCompat GetLocales(Configuration configuration) => new(configuration.Locale);
    }
}

namespace AndroidX.Core.Text
{
    public static class HtmlCompat
    {
        public const int FromHtmlModeLegacy = 0, FromHtmlModeCompact = 63;
        /// <summary>The text of the markup: line breaks and paragraphs become new lines, tags go, entities are decoded.</summary>
        public static Android.Text.ISpanned FromHtml(string source, int flags)
        {
            // Flags are ignored and formatting is lost: no spans are made for bold, links and the
            // like, and each paragraph ends with one line break. AndroidX keeps spans and, in
            // legacy mode, separates paragraphs with a blank line.
            var t = System.Text.RegularExpressions.Regex.Replace(source ?? "", @"<br\s*/?>|</p>|</div>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            t = System.Text.RegularExpressions.Regex.Replace(t, "<[^>]+>", "");
            return new Android.Text.SpannableString(System.Net.WebUtility.HtmlDecode(t).TrimEnd('\n'));
        }
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetBackground(Android.Views.View view, Drawable background) => view.Background = background;
        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;
    }
}
