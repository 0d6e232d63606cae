// Stands in for Mono.Android's Android.Views (plain host stand-in): views keep their state and raise their events,
// LayoutInflater builds view trees from res/layout XML, MenuInflater reads res/menu XML. Nothing is drawn.
// Written from the app's calls.
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
    public enum SoundEffects { Click = 0 }
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, Mask = 255 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public enum DescendantFocusability { BeforeDescendants = 0x20000, AfterDescendants = 0x40000, BlockDescendants = 0x60000 }
    [Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 0x800003, End = 0x800005, FillHorizontal = 7, FillVertical = 112, Fill = 119 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192, DimBehind = 2, ShowWhenLocked = 0x80000, TurnScreenOn = 0x200000, DismissKeyguard = 0x400000 }

    public enum Keycode
    {
        Unknown = 0, Home = 3, Back = 4, Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23, Tab = 61, Space = 62, Enter = 66, Del = 67, Menu = 82, Search = 84,
        Escape = 111, F1 = 131, F2 = 132, F3 = 133, F4 = 134, F5 = 135, F6 = 136, F7 = 137, F8 = 138, F9 = 139, F10 = 140, F11 = 141, F12 = 142, ButtonL1 = 102, ButtonR1 = 103
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }
        public ContextThemeWrapper(Context @base, Resources.Theme theme) : base(@base) { }
        public ContextThemeWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public int ThemeResId { get; private set; }
        public virtual void SetTheme(int resid) => ThemeResId = resid;
    }

    /// <summary>A view: state, events, place in the tree. Layout attributes are read when built from XML.</summary>
    public partial class View : Java.Lang.Object
    {
        ViewStates visibility;
        bool enabled = true;
        Dictionary<int, Java.Lang.Object> keyedTags;
        IOnClickListener clickListener;
        IOnTouchListener touchListener;
        IOnLongClickListener longClickListener;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { if (attrs != null) ReadAttributes(attrs); }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Context Context { get; private set; }
        public Resources Resources => Context?.Resources ?? Resources.System;
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public Java.Lang.Object GetTag(int key) => keyedTags != null && keyedTags.TryGetValue(key, out var v) ? v : null;
        public void SetTag(int key, Java.Lang.Object tag) => (keyedTags ??= new())[key] = tag;
        public virtual ViewStates Visibility { get => visibility; set => visibility = value; }
        public virtual bool Enabled { get => enabled; set => enabled = value; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        /// <summary>
        /// Every view starts focusable here, whereas a plain Android View is not focusable by
        /// default, so RequestFocus succeeds here on views Android would refuse.
        /// </summary>
        public bool Focusable { get; set; } = true;
        public bool FocusableInTouchMode { get; set; }
        public bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool Pressed { get; set; }
        public string ContentDescription { get; set; }
        public float Alpha { get; set; } = 1f;
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Rotation { get; set; }
        public float Elevation { get; set; }
        public float GetX() => Left + TranslationX;
        public float GetY() => Top + TranslationY;
        public Drawable Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        /// <summary>
        /// A view whose chain of parents ends without a window still counts as shown here;
        /// Android's isShown gives false for a view that is not attached to a window.
        /// </summary>
        public bool IsShown { get { for (View v = this; v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false; return true; } }
        public bool IsAttachedToWindow => RootView is Window.DecorViewGroup;
        public IBinder WindowToken => IsAttachedToWindow ? windowToken : null;
        /// <summary>
        /// One token is shared by every window here, while Android gives each window its own.
        /// </summary>
        static readonly IBinder windowToken = new Android.OS.Binder();
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public ViewOverlay Overlay { get; } = new ViewOverlay();
        public Android.Views.Animations.Animation Animation { get; private set; }

        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int MinimumWidth { get; private set; }
        public int MinimumHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        /// <summary>
        /// Start and end ignore layout direction here; Android swaps them with right and left for
        /// right-to-left views.
        /// </summary>
        public int PaddingStart => PaddingLeft;
        public int PaddingEnd => PaddingRight;
        public int ScrollX { get; protected set; }
        public int ScrollY { get; protected set; }
        public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;
        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; LongClickable = true; }
        public bool HasOnClickListeners => clickListener != null || Click != null;
        /// <summary>Whether the app listens to this view's raw touches (a touch listener or the Touch event).</summary>
        internal bool HasTouchHandlers => touchListener != null || Touch != null;

        /// <summary>A tap: nothing happens on a disabled view.</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick does not check Enabled and calls the listener even on a
            // disabled view; here a disabled view gives false and nothing runs.
            if (!Enabled) return false;
            if (clickListener == null && Click == null) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool CallOnClick() => PerformClick();

        public virtual bool PerformLongClick()
        {
            if (!Enabled) return false;
            var handled = longClickListener?.OnLongClick(this) ?? false;
            if (LongClick != null) { var e = new LongClickEventArgs(true); LongClick(this, e); handled |= e.Handled; }
            return handled;
        }

        /// <summary>Touch listener and Touch event first, then the view's own handling.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && Enabled && touchListener.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Any Up on a clickable view clicks here, with no earlier Down needed and no check
            // that the touch stayed inside the view, both of which Android's onTouchEvent
            // requires.
            if (e.Action == MotionEventActions.Up && (Clickable || HasOnClickListeners)) return PerformClick();
            return Clickable;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null) { var args = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, args); if (args.Handled) return true; }
            // Every action but Down, Multiple included, goes to OnKeyUp here; Android sends
            // Multiple to onKeyMultiple.
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;

        public bool IsFocused => Window.FocusOwner(this) == this;
        public virtual bool HasFocus => Window.FocusOwner(this) is { } f && (f == this || (this is ViewGroup g && g.Contains(f)));
        public bool IsFocusable => Focusable;

        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);
        public virtual bool RequestFocus(FocusSearchDirection direction)
        {
            // Only Focusable and Visibility count here; Enabled, FocusableInTouchMode and a
            // ViewGroup's DescendantFocusability, which Android also checks, are ignored.
            if (!Focusable || Visibility != ViewStates.Visible) return false;
            Window.MoveFocus(this, this);
            return true;
        }

        public virtual void ClearFocus() { if (IsFocused) Window.MoveFocus(this, null); }
        public View FindFocus() => Window.FocusOwner(this) is { } f && (f == this || (this is ViewGroup g && g.Contains(f))) ? f : null;

        internal void ChangeFocus(bool gained)
        {
            OnFocusChanged(gained, FocusSearchDirection.Down, null);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, gained));
        }

        protected virtual void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;
        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => Equals(Tag, tag) ? this : null;

        public bool Post(Action action) { Looper.MainLooper.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable action) => Post(action.Run);
        public bool PostDelayed(Action action, long delayMillis) { Looper.MainLooper.PostDelayed(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => PostDelayed(action.Run, delayMillis);

        public void Invalidate() { }
        public void PostInvalidate() { }
        /// <summary>
        /// No layout pass follows here, so OnMeasure and OnLayout run only when code calls Measure
        /// and Layout; in Android this schedules both.
        /// </summary>
        public virtual void RequestLayout() { }
        public void ForceLayout() { }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
            => SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
        public static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            int ow = Width, oh = Height;
            Left = l; Top = t; Right = r; Bottom = b;
            OnLayout(changed, l, t, r, b);
            if (changed) { OnSizeChanged(Width, Height, ow, oh); LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b)); }
        }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

        public virtual void Draw(Canvas canvas) => OnDraw(canvas);
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        internal void Attached() => OnAttachedToWindow();
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public void GetLocationOnScreen(int[] location) => GetLocationInWindow(location);
        public void GetLocationInWindow(int[] location)
        {
            int x = 0, y = 0;
            // Only Left and Top of each view are summed here; Android also counts scroll offsets,
            // translation and, for screen coordinates, where the window sits.
            for (View v = this; v != null; v = v.Parent as View) { x += v.Left; y += v.Top; }
            location[0] = x; location[1] = y;
        }
        public void GetHitRect(Rect outRect) => outRect.Set(Left, Top, Right, Bottom);
        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; animation?.Start(); }
        public void ClearAnimation() => Animation = null;
        public void PlaySoundEffect(SoundEffects soundConstant) { }
        /// <summary>
        /// Does nothing here; Android moves the view to the end of its parent's child list so it
        /// draws on top.
        /// </summary>
        public void BringToFront() { }

        /// <summary>Reads the common layout attributes of an XML-built view.</summary>
        internal virtual void ReadAttributes(IAttributeSet a)
        {
            string A(string name) => a.GetAttributeValue(XmlAttributeSet.AndroidNamespace, name);
            if (A("id") is { } id) Id = ResourceTable.Resolve(id);
            if (A("visibility") is { } v) Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (A("enabled") is { } en) Enabled = en != "false";
            if (A("focusable") is { } fo) Focusable = fo != "false";
            if (A("clickable") is { } cl) Clickable = cl == "true";
            if (A("tag") is { } tag) Tag = tag;
            if (A("contentDescription") is { } cd) ContentDescription = ResolveText(cd);
            if (A("background") is { } bg && (bg.StartsWith("#") || bg.StartsWith("@drawable/")))
                Background = bg.StartsWith("#") ? new ColorDrawable(Color.ParseColor(bg)) : Drawable.FromResource(ResourceTable.Resolve(bg));
        }

        internal string ResolveText(string value) => value.StartsWith("@string/") || value.StartsWith("@android:string/") ? Resources.GetString(ResourceTable.Resolve(value)) : value;

        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnKeyListener : IJavaObject { bool OnKey(View v, [GeneratedEnum] Keycode keyCode, KeyEvent e); }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; }
            public bool Handled { get; set; }
            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
            public int Left { get; }
            public int Top { get; }
            public int Right { get; }
            public int Bottom { get; }
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);
            public static int MakeMeasureSpec(int size, [GeneratedEnum] MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }

    /// <summary>A view holding child views.</summary>
    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected ViewGroup(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        IViewParent IViewParent.Parent => Parent;
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);
        internal IReadOnlyList<View> Children => children;
        public DescendantFocusability DescendantFocusability { get; set; }
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.Parent = this;
            // An index past the end appends here; Android throws IndexOutOfBoundsException for it.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            // Only the added view itself gets OnAttachedToWindow here, not its descendants, and
            // RemoveViewAt never calls OnDetachedFromWindow; Android dispatches both through the
            // whole subtree.
            if (IsAttachedToWindow) child.Attached();
        }

        public virtual void RemoveView(View view) { var i = children.IndexOf(view); if (i >= 0) RemoveViewAt(i); }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            if (child.HasFocus) Window.MoveFocus(this, null);
            child.Parent = null;
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
        }

        public virtual void RemoveAllViews() { while (children.Count > 0) RemoveViewAt(children.Count - 1); }

        internal bool Contains(View v) { for (var p = v?.Parent; p != null; p = p.Parent) if (p == this) return true; return false; }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) if (c.FindViewTraversal(id) is { } v) return v;
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            if (Equals(Tag, tag)) return this;
            foreach (var c in children) if (c.FindViewWithTagTraversal(tag) is { } v) return v;
            return null;
        }

        /// <summary>
        /// ViewGroup does not override DispatchTouchEvent here, so touches never reach its children
        /// and neither this method nor OnInterceptTouchEvent has any effect; Android routes each
        /// touch to the child under it.
        /// </summary>
        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        public void SetClipChildren(bool clipChildren) { }
        public void SetClipToPadding(bool clipToPadding) { }

        /// <summary>
        /// Android's ViewGroup makes a plain LayoutParams here; only subclasses that support
        /// margins return MarginLayoutParams.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(attrs);
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public LayoutParams(Context c, IAttributeSet attrs) : this(attrs) { }
            internal LayoutParams(IAttributeSet attrs)
            {
                Width = Size(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_width"));
                Height = Size(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_height"));
            }
            /// <summary>
            /// A missing width or height becomes WrapContent here, while Android's inflater throws
            /// for a missing layout_width or layout_height.
            /// </summary>
            static int Size(string v) => v switch
            {
                null or "wrap_content" => WrapContent, "match_parent" or "fill_parent" => MatchParent,
                _ => (int)Resources.ParseDimension(v, Resources.System.DisplayMetrics)
            };
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : this(attrs) { }
            /// <summary>
            /// The layout_margin attributes are not read here, so margins from XML stay zero;
            /// Android's MarginLayoutParams reads them.
            /// </summary>
            internal MarginLayoutParams(IAttributeSet attrs) : base(attrs) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            /// <summary>
            /// Start and end simply alias left and right here; Android keeps them apart and
            /// resolves them by layout direction.
            /// </summary>
            public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
            public int MarginEnd { get => RightMargin; set => RightMargin = value; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; }
            public View Child { get; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; }
            public View Child { get; }
        }
    }

    public sealed class ViewOverlay : Java.Lang.Object
    {
        readonly List<Drawable> drawables = new();
        public void Add(Drawable drawable) => drawables.Add(drawable);
        public void Remove(Drawable drawable) => drawables.Remove(drawable);
        public void Clear() => drawables.Clear();
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnWindowFocusChangeListener> focusListeners = new();
        public event EventHandler GlobalLayout;
        public bool IsAlive => true;
        public void AddOnWindowFocusChangeListener(IOnWindowFocusChangeListener listener) => focusListeners.Add(listener);
        public void RemoveOnWindowFocusChangeListener(IOnWindowFocusChangeListener listener) => focusListeners.Remove(listener);
        /// <summary>
        /// GlobalLayout is raised here on window focus changes; Android raises it after a layout
        /// pass.
        /// </summary>
        internal void DispatchWindowFocus(bool hasFocus) { foreach (var l in focusListeners.ToList()) l.OnWindowFocusChanged(hasFocus); GlobalLayout?.Invoke(this, EventArgs.Empty); }
        public interface IOnWindowFocusChangeListener : IJavaObject { void OnWindowFocusChanged(bool hasFocus); }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; init; }
        /// <summary>
        /// Only digit keys give a character here and every other key gives 0; Android also maps
        /// letters, space and symbols through the key character map.
        /// </summary>
        public int UnicodeChar => KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9 ? '0' + (KeyCode - Keycode.Num0) : 0;
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new(action, x, y) { DownTime = downTime, EventTime = eventTime };
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public float GetX() => x;
        public float GetY() => y;
        /// <summary>
        /// Raw coordinates equal the view-relative ones here; Android's are screen coordinates.
        /// </summary>
        public float RawX => x;
        public float RawY => y;
        public float GetX(int pointerIndex) => x;
        public float GetY(int pointerIndex) => y;
        /// <summary>
        /// One pointer only: the index overloads ignore their argument.
        /// </summary>
        public int PointerCount => 1;
        public void Recycle() { }
    }

    /// <summary>Turns touch events into down, single tap, scroll and fling callbacks.</summary>
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down, last;
        /// <summary>
        /// A fixed 8 pixels here; Android scales touch slop with screen density.
        /// </summary>
        const float TouchSlop = 8;

        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(Context context, IOnGestureListener listener) : this(listener) { }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = last = e;
                    return listener.OnDown(e);
                case MotionEventActions.Move when down != null:
                    var handled = listener.OnScroll(down, e, last.GetX() - e.GetX(), last.GetY() - e.GetY());
                    last = e;
                    return handled;
                case MotionEventActions.Up when down != null:
                    float dx = e.GetX() - down.GetX(), dy = e.GetY() - down.GetY();
                    // Any release past the slop flings here, with velocity taken over the whole
                    // gesture: 300 px in 500 ms gives 600 px/s. Android flings only above a
                    // minimum velocity measured over recent moves.
                    var seconds = Math.Max(1, e.EventTime - down.EventTime) / 1000f;
                    // Both OnSingleTapUp and OnSingleTapConfirmed run at once here, since | does
                    // not short-circuit; Android delays the confirmation until no second tap can
                    // come, and also raises long press, show press and double taps, which never
                    // happen here.
                    var result = Math.Abs(dx) < TouchSlop && Math.Abs(dy) < TouchSlop
                        ? listener.OnSingleTapUp(e) | (listener is IOnDoubleTapListener d && d.OnSingleTapConfirmed(e))
                        : listener.OnFling(down, e, dx / seconds, dy / seconds);
                    down = null;
                    return result;
                default:
                    return false;
            }
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics) => outMetrics.SetTo(Resources.System.DisplayMetrics);
        public void GetSize(Point outSize) { outSize.X = Width; outSize.Y = Height; }
        public int Width => Resources.System.DisplayMetrics.WidthPixels;
        public int Height => Resources.System.DisplayMetrics.HeightPixels;
        /// <summary>
        /// Always 0 here; Android returns the display's current rotation.
        /// </summary>
        public int Rotation => 0;
    }

    public interface IWindowManager : IJavaObject { Display DefaultDisplay { get; } }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public GravityFlags Gravity { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float DimAmount { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width; Height = o.Height; Gravity = o.Gravity; Flags = o.Flags; SoftInputMode = o.SoftInputMode; DimAmount = o.DimAmount; X = o.X; Y = o.Y;
            // Always 0 here; Android returns a mask of the fields that changed.
            return 0;
        }
    }

    /// <summary>The window of an activity or dialog: its decor view and the focused view.</summary>
    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            Context = context;
            DecorView = new DecorViewGroup(context, this);
            var content = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
            ((ViewGroup)DecorView).AddView(content, new ViewGroup.LayoutParams(-1, -1));
        }

        public Context Context { get; }
        public View DecorView { get; }
        public ViewGroup ContentParent => (ViewGroup)DecorView.FindViewById(Android.Resource.Id.Content);
        public View CurrentFocus { get; private set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public Drawable BackgroundDrawable { get; private set; }
        public int StatusBarColor { get; set; }
        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);
        public View FindViewById(int id) => DecorView.FindViewById(id);
        public void SetContentView(View view) { ContentParent.RemoveAllViews(); if (view != null) ContentParent.AddView(view); }
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;
        public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;
        public void SetBackgroundDrawableResource(int resId) => BackgroundDrawable = Context.Resources.GetDrawable(resId);
        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        public void SetStatusBarColor(Color color) => StatusBarColor = color.ToArgb();

        internal static View FocusOwner(View v) => (v.RootView as DecorViewGroup)?.Window.CurrentFocus;

        internal static void MoveFocus(View from, View to)
        {
            if ((from.RootView as DecorViewGroup)?.Window is not { } w) return;
            var old = w.CurrentFocus;
            if (old == to) return;
            w.CurrentFocus = to;
            old?.ChangeFocus(false);
            to?.ChangeFocus(true);
        }

        internal sealed class DecorViewGroup : Android.Widget.FrameLayout
        {
            public DecorViewGroup(Context context, Window window) : base(context) { Window = window; }
            public Window Window { get; }
        }
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        string TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        bool IsCheckable { get; }
        bool HasSubMenu { get; }
        ISubMenu SubMenu { get; }
        View ActionView { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(int title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetChecked(bool isChecked);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        bool HasVisibleItems { get; }
        void Clear();
        void RemoveItem(int id);
        void SetGroupVisible(int group, bool visible);
        void SetGroupEnabled(int group, bool enabled);
    }

    public interface ISubMenu : IMenu { IMenuItem Item { get; } }

    /// <summary>A menu: items in order, each with its state.</summary>
    public class MenuBuilder : Java.Lang.Object, ISubMenu
    {
        readonly List<MenuItemImpl> items = new();
        readonly Context context;
        public MenuBuilder(Context context) { this.context = context; }
        public IMenuItem Item { get; internal set; }
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        /// <summary>
        /// Items stay in insertion order here, with order ignored; Android sorts them by order, so
        /// GetItem can see a different sequence.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItemImpl(context, groupId, itemId, order, title); items.Add(i); return i; }
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
        {
            var item = (MenuItemImpl)Add(groupId, itemId, order, title);
            var sub = new MenuBuilder(context) { Item = item };
            item.SubMenu = sub;
            return sub;
        }
        /// <summary>Looks in sub menus too.</summary>
        public IMenuItem FindItem(int id)
        {
            foreach (var i in items) { if (i.ItemId == id) return i; if (i.SubMenu?.FindItem(id) is { } s) return s; }
            return null;
        }
        public IMenuItem GetItem(int index) => items[index];
        public int Size() => items.Count;
        public bool HasVisibleItems => items.Any(i => i.IsVisible);
        public void Clear() => items.Clear();
        /// <summary>
        /// Removes every item with the id here; Android removes only the first.
        /// </summary>
        public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);
        public void SetGroupVisible(int group, bool visible) { foreach (var i in items.Where(i => i.GroupId == group)) i.SetVisible(visible); }
        public void SetGroupEnabled(int group, bool enabled) { foreach (var i in items.Where(i => i.GroupId == group)) i.SetEnabled(enabled); }
    }

    public class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        readonly Context context;
        internal MenuItemImpl(Context context, int groupId, int itemId, int order, string title) { this.context = context; GroupId = groupId; ItemId = itemId; Order = order; TitleFormatted = title; }
        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string TitleFormatted { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public bool IsCheckable { get; private set; }
        public bool HasSubMenu => SubMenu != null;
        public ISubMenu SubMenu { get; internal set; }
        public View ActionView { get; private set; }
        public Drawable Icon { get; private set; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetTitle(int title) => SetTitle((context?.Resources ?? Resources.System).GetString(title));
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetChecked(bool isChecked) { IsChecked = isChecked; return this; }
        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes == 0 ? null : Drawable.FromResource(iconRes); return this; }
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public IMenuItem SetActionView(int resId) => SetActionView(LayoutInflater.From(context).Inflate(resId, null));
        /// <summary>
        /// The show-as-action flags are ignored here, as there is no action bar.
        /// </summary>
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) => this;
        public void SetShowAsAction(ShowAsAction actionEnum) { }
        public override string ToString() => TitleFormatted;
    }

    /// <summary>Fills a menu from res/menu XML: item, group and nested menu elements.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        public MenuInflater(Context context) { this.context = context; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var file = ResourceTable.FindFile(menuRes) ?? throw new InflateException($"No menu file for resource 0x{menuRes:x} in {ResourceTable.Root}");
            Fill(XDocument.Load(file).Root, menu, 0);
        }

        void Fill(XElement parent, IMenu menu, int groupId)
        {
            foreach (var e in parent.Elements())
            {
                var a = new XmlAttributeSet(e);
                string A(string n) => a.GetAttributeValue(null, n);
                if (e.Name.LocalName == "group") { Fill(e, menu, a.GetAttributeResourceValue(XmlAttributeSet.AndroidNamespace, "id", 0)); continue; }
                if (e.Name.LocalName != "item") continue;
                var id = A("id") is { } i ? ResourceTable.Resolve(i) : 0;
                var title = A("title") is { } t ? (t.StartsWith("@") ? context.Resources.GetString(ResourceTable.Resolve(t)) : t) : "";
                int.TryParse(A("orderInCategory"), out var order);
                var sub = e.Element(e.Name.Namespace + "menu");
                IMenuItem item;
                if (sub != null) { var s = menu.AddSubMenu(groupId, id, order, title); Fill(sub, s, 0); item = s.Item; }
                else item = menu.Add(groupId, id, order, title);
                if (A("visible") == "false") item.SetVisible(false);
                if (A("enabled") == "false") item.SetEnabled(false);
                if (A("checkable") == "true") item.SetCheckable(true);
                if (A("checked") == "true") item.SetChecked(true);
                if (A("actionLayout") is { } layout) item.SetActionView(ResourceTable.Resolve(layout));
                else if (A("actionViewClass") is { } cls && Android.App.AppHost.FindType(cls) is { } type) item.SetActionView((View)Activator.CreateInstance(type, context));
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>
    /// Builds views from res/layout XML. Element names are framework widgets (TextView, Button …), full .NET type
    /// names, or Java-style lower-case package names of them; a view class is made through its (Context,
    /// IAttributeSet) constructor. A <see cref="IFactory"/> set on the inflater is asked first.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> typeCache = new();
        static readonly string[] prefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

        protected LayoutInflater(Context context) { Context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context { get; }
        public IFactory Factory { get; set; }
        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext) { Factory = Factory };

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = ResourceTable.FindFile(resource) ?? throw new InflateException($"No layout file for resource 0x{resource:x} in {ResourceTable.Root}");
            return Inflate(XDocument.Load(file).Root, root, attachToRoot);
        }

        public View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            var attrs = new XmlAttributeSet(element);
            var view = CreateViewFromTag(root, element.Name.LocalName, attrs);
            var lp = root?.GenerateLayoutParams(attrs);
            if (view is ViewGroup g) InflateChildren(element, g);
            view.FinishInflate();
            if (root != null && attachToRoot) { root.AddView(view, lp); return root; }
            if (lp != null) view.LayoutParameters = lp;
            return view;
        }

        void InflateChildren(XElement parent, ViewGroup group)
        {
            foreach (var e in parent.Elements())
            {
                var attrs = new XmlAttributeSet(e);
                switch (e.Name.LocalName)
                {
                    // The element is skipped here; Android gives focus to the parent view it sits
                    // in.
                    case "requestFocus": continue;
                    case "include":
                        var layout = ResourceTable.Resolve(attrs.GetAttributeValue(null, "layout"));
                        var count = group.ChildCount;
                        Inflate(layout, group, true);
                        // Only the id of an include is carried over here; Android also applies its
                        // layout_width, layout_height and visibility to the included root.
                        if (group.ChildCount > count && attrs.IdAttribute is { } id) group.GetChildAt(count).Id = ResourceTable.Resolve(id);
                        continue;
                }
                var child = CreateViewFromTag(group, e.Name.LocalName, attrs);
                var lp = group.GenerateLayoutParams(attrs);
                if (child is ViewGroup g) InflateChildren(e, g);
                child.FinishInflate();
                group.AddView(child, lp);
            }
        }

        View CreateViewFromTag(View parent, string name, IAttributeSet attrs)
        {
            if (name == "view") name = attrs.GetAttributeValue(null, "class");
            var view = Factory?.OnCreateView(parent, name, Context, attrs) ?? OnCreateView(name, attrs);
            return view ?? throw new InflateException($"Binary XML: Error inflating class {name}");
        }

        protected virtual View OnCreateView(string name, IAttributeSet attrs) => CreateView(Context, name, attrs);

        /// <summary>Makes a view of the named class with the layout attributes.</summary>
        public static View CreateView(Context context, string name, IAttributeSet attrs)
        {
            var type = ResolveViewType(name) ?? throw new InflateException($"Binary XML: Error inflating class {name}: no such view type");
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                if (ctor != null) return (View)ctor.Invoke(new object[] { context, attrs });
                // A view type with no (Context, IAttributeSet) constructor is built here from its
                // (Context) one and given the common attributes; Android's inflater throws
                // instead.
                var view = (View)Activator.CreateInstance(type, context);
                if (attrs != null) view.ReadAttributes(attrs);
                return view;
            }
            catch (TargetInvocationException e) { throw new InflateException($"Binary XML: Error inflating class {name}: {e.InnerException}"); }
        }

        /// <summary>The view type for a layout element name, or null.</summary>
        public static Type ResolveViewType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var cached)) return cached;
                var own = typeof(View).Assembly;
                var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                    .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToList();
                Type found = name.Contains('.')
                    ? types.FirstOrDefault(t => t.FullName == name) ?? types.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    : prefixes.Select(p => own.GetType(p + name)).FirstOrDefault(t => t != null) ?? types.FirstOrDefault(t => t.Name == name);
                if (found != null) typeCache[name] = found;
                return found;
            }
        }

        public interface IFactory : IJavaObject
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }
    }
}

namespace Android.Views.Animations
{
    public class Transformation : Java.Lang.Object
    {
        public Matrix Matrix { get; } = new Matrix();
        public float Alpha { get; set; } = 1f;
    }

    public abstract class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public bool HasStarted { get; private set; }
        public bool HasEnded { get; private set; }
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        /// <summary>No frames: the animation jumps to its end.</summary>
        public virtual void Start()
        {
            HasStarted = true;
            ApplyTransformation(1f, new Transformation());
            HasEnded = true;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }
        /// <summary>
        /// Android also raises AnimationEnd when a started animation is cancelled; here nothing is
        /// raised.
        /// </summary>
        public void Cancel() => HasEnded = true;
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        public virtual bool WillChangeBounds() => true;
        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// These arguments, like AlphaAnimation's, are ignored and ApplyTransformation is not
        /// overridden, so in this stub the view never moves or fades, even with FillAfter.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeFlagNoExtractUi = 0x10000000 }
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    [Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

    /// <summary>There is no soft keyboard; the calls only report what the real one would.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool IsActive => false;
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
        public bool ShowSoftInput(View view, ShowFlags flags) => view != null;
        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) => view != null;
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
        public void RestartInput(View view) { }
    }
}
