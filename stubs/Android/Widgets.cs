// Stands in for Mono.Android's Android.Widget and Android.Database (plain host stand-in): widgets keep text, checked
// state, progress and rows, and raise their events; lists build their rows from their adapter. Nothing is drawn.
// Written from the app's calls.
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }

    internal sealed class ActionObserver : DataSetObserver
    {
        readonly Action action;
        public ActionObserver(Action action) { this.action = action; }
        public override void OnChanged() => action();
        public override void OnInvalidated() => action();
    }
}

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }
    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    /// <summary>Text with selection, input filters, key listener and the text and editor-action events.</summary>
    public class TextView : View
    {
        string text = "";
        IInputFilter[] filters = Array.Empty<IInputFilter>();
        InputTypes inputType = InputTypes.ClassText;

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected TextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>Setting the text runs the input filters and the text-change callbacks.</summary>
        public string Text
        {
            get => text;
            set
            {
                var t = value ?? "";
                foreach (var f in filters) if (f.FilterFormatted(new Java.Lang.String(t), 0, t.Length, new SpannableString(""), 0, 0) is { } r) t = r.ToString();
                Replace(0, text.Length, t, t.Length);
            }
        }

        public ICharSequence TextFormatted { get => new Java.Lang.String(text); set => Text = value?.ToString(); }
        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(ICharSequence value, BufferType type) => Text = value?.ToString();
        public void SetText(int resid) => Text = Resources.GetString(resid);
        public void Append(string value) => Replace(text.Length, text.Length, value ?? "", text.Length + (value?.Length ?? 0));
        public int Length() => text.Length;

        public string Hint { get; set; }
        public void SetHint(int resid) => Hint = Resources.GetString(resid);
        public string Error { get; set; }
        public void SetError(string error, Drawable icon) => Error = error;
        public int SelectionStart { get; private protected set; }
        public int SelectionEnd { get; private protected set; }
        public virtual InputTypes InputType { get => inputType; set => inputType = value; }
        public IKeyListener KeyListener { get; set; }
        public ImeAction ImeOptions { get; set; }
        public float TextSize { get; set; } = 14f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);
        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
        /// <summary>
        /// A null list keeps the current color here; Android's TextView throws on a null
        /// ColorStateList.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors?.DefaultColor ?? CurrentTextColor;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
        public void SetTypeface(Typeface tf) => Typeface = tf;
        public GravityFlags Gravity { get; set; }
        public int CompoundDrawablePadding { get; set; }
        public int MaxLines { get; private set; } = int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        /// <summary>
        /// Only the maximum is set here; Android's setLines fixes both the minimum and the maximum
        /// line count.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;
        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
        /// <summary>
        /// Ignored here; on Android all-caps changes only how the text is shown, not the Text
        /// value.
        /// </summary>
        public void SetAllCaps(bool allCaps) { }
        /// <summary>
        /// Ignored here; on Android this also makes the view focusable and lets its text be
        /// selected.
        /// </summary>
        public void SetTextIsSelectable(bool selectable) { }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public TextPaint Paint { get; } = new TextPaint();
        readonly Drawable[] compoundDrawables = new Drawable[4];
        public Drawable[] GetCompoundDrawables() => (Drawable[])compoundDrawables.Clone();
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { compoundDrawables[0] = left; compoundDrawables[1] = top; compoundDrawables[2] = right; compoundDrawables[3] = bottom; }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
            => SetCompoundDrawablesWithIntrinsicBounds(D(left), D(top), D(right), D(bottom));
        static Drawable D(int id) => id == 0 ? null : Drawable.FromResource(id);
        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? Array.Empty<IInputFilter>();
        public IInputFilter[] GetFilters() => filters;

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        /// <summary>Replaces [start,end) and tells the listeners; the selection ends at caret.</summary>
        private protected void Replace(int start, int end, string insert, int caret)
        {
            var old = text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, start, end - start, insert.Length));
            text = old.Substring(0, start) + insert + old.Substring(end);
            SelectionStart = SelectionEnd = Math.Min(caret, text.Length);
            OnTextChanged(new Java.Lang.String(text), start, end - start, insert.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(text, start, end - start, insert.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(this)));
        }

        /// <summary>Types characters at the selection as a keyboard would: the key listener and filters decide.</summary>
        internal void TypeText(string input)
        {
            // Nothing typed over a selection deletes it, as the delete key would.
            if (input.Length == 0 && SelectionStart != SelectionEnd)
                Replace(Math.Min(SelectionStart, SelectionEnd), Math.Max(SelectionStart, SelectionEnd), "", Math.Min(SelectionStart, SelectionEnd));
            foreach (var c in input)
            {
                if (!Accepts(c)) continue;
                int s = Math.Min(SelectionStart, SelectionEnd), e = Math.Max(SelectionStart, SelectionEnd);
                var insert = c.ToString();
                foreach (var f in filters)
                    if (f.FilterFormatted(new Java.Lang.String(insert), 0, insert.Length, new SpannableString(text), s, e) is { } r) insert = r.ToString();
                if (insert.Length == 0 && s == e) continue;
                Replace(s, e, insert, s + insert.Length);
            }
        }

        bool Accepts(char c)
        {
            if (KeyListener is NumberKeyListener n) return n.Accepts(c);
            if ((InputType & InputTypes.MaskClass) != InputTypes.ClassNumber) return true;
            return char.IsDigit(c) || (c == '-' && InputType.HasFlag(InputTypes.NumberFlagSigned))
                || ((c == '.' || c == ',') && InputType.HasFlag(InputTypes.NumberFlagDecimal));
        }

        /// <summary>The keyboard's action key: listeners first; an unhandled Next moves the focus on.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            var args = new EditorActionEventArgs(false, actionCode, null);
            EditorAction?.Invoke(this, args);
            if (args.Handled) return;
            if (actionCode == ImeAction.Next)
            {
                var fields = new List<TextView>();
                void Walk(View v) { if (v is EditText t && t.Enabled && t.Focusable && t.IsShown) fields.Add(t); if (v is ViewGroup g) foreach (var ch in g.Children) Walk(ch); }
                Walk(RootView);
                var i = fields.IndexOf(this);
                if (i >= 0 && i + 1 < fields.Count) fields[i + 1].RequestFocus();
            }
            else if (actionCode == ImeAction.Done) ClearFocus();
        }

        internal override void ReadAttributes(IAttributeSet a)
        {
            base.ReadAttributes(a);
            string A(string name) => a.GetAttributeValue(XmlAttributeSet.AndroidNamespace, name);
            if (A("text") is { } t) Text = ResolveText(t);
            if (A("hint") is { } h) Hint = ResolveText(h);
            if (A("inputType") is { } it) InputType = ParseInputType(it);
            if (A("imeOptions") is { } ime) ImeOptions = ime switch { "actionDone" => ImeAction.Done, "actionNext" => ImeAction.Next, "actionGo" => ImeAction.Go, "actionSearch" => ImeAction.Search, "actionSend" => ImeAction.Send, _ => ImeAction.Unspecified };
            if (A("maxLength") is { } ml && int.TryParse(ml, out var max)) SetFilters(new IInputFilter[] { new InputFilterLengthFilter(max) });
            if (A("drawableRight") is { } right) SetCompoundDrawablesWithIntrinsicBounds(null, null, Drawable.FromResource(ResourceTable.Resolve(right)), null);
        }

        static InputTypes ParseInputType(string value) => value.Split('|').Aggregate(InputTypes.Null, (acc, p) => acc | p.Trim() switch
        {
            "text" => InputTypes.ClassText, "textPassword" => InputTypes.ClassText | InputTypes.TextVariationPassword,
            "textVisiblePassword" => InputTypes.ClassText | InputTypes.TextVariationVisiblePassword, "textEmailAddress" => InputTypes.ClassText | InputTypes.TextVariationEmailAddress,
            "textMultiLine" => InputTypes.ClassText | InputTypes.TextFlagMultiLine, "textNoSuggestions" => InputTypes.ClassText | InputTypes.TextFlagNoSuggestions,
            "textCapCharacters" => InputTypes.ClassText | InputTypes.TextFlagCapCharacters,
            "number" => InputTypes.ClassNumber, "numberSigned" => InputTypes.ClassNumber | InputTypes.NumberFlagSigned,
            "numberDecimal" => InputTypes.ClassNumber | InputTypes.NumberFlagDecimal, "numberPassword" => InputTypes.ClassNumber | InputTypes.NumberVariationPassword,
            "phone" => InputTypes.ClassPhone, "datetime" or "date" or "time" => InputTypes.ClassDatetime, _ => InputTypes.Null
        });

        public enum BufferType { Normal, Spannable, Editable }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        sealed class Editable : Java.Lang.Object, IEditable
        {
            readonly TextView view;
            public Editable(TextView view) { this.view = view; }
            public char CharAt(int index) => view.text[index];
            public int Length() => view.text.Length;
            public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(view.text.Substring(start, end - start));
            public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
            public void Clear() => view.Text = "";
            public IEditable Append(string s) { view.Append(s); return this; }
            public override string ToString() => view.text;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { FocusableInTouchMode = true; }
        protected EditText(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public void SetSelection(int index) => SetSelection(index, index);
        public void SetSelection(int start, int stop)
        {
            // Throws .NET's IndexOutOfRangeException, where Android throws
            // IndexOutOfBoundsException. A negative stop is not checked here, unlike Android,
            // which rejects it.
            if (start < 0 || stop > Text.Length || start > Text.Length) throw new IndexOutOfRangeException($"setSpan ({start} ... {stop}) ends beyond length {Text.Length}");
            SelectionStart = start; SelectionEnd = stop;
        }
        public void SelectAll() => SetSelection(0, Text.Length);
        /// <summary>A tap on a text field focuses it.</summary>
        public override bool PerformClick() { RequestFocus(); return base.PerformClick(); }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { Clickable = true; }
        protected Button(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
        void Toggle();
    }

    public abstract class CompoundButton : Button, ICheckable
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles, then runs the click listeners.</summary>
        public override bool PerformClick()
        {
            // A disabled button returns false without toggling here. Android's
            // CompoundButton.performClick toggles even when disabled and returns true only when a
            // click listener ran; this stub always returns true once enabled.
            if (!Enabled) return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        internal override void ReadAttributes(IAttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "checked") == "true") isChecked = true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ImageView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Drawable Drawable { get; private set; }
        public ScaleType ScaleType { get; set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : Drawable.FromResource(resId);
        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(Resources, bm);
        public virtual void SetImageDrawable(Drawable drawable) => Drawable = drawable;
        public void SetScaleType(ScaleType scaleType) => ScaleType = scaleType;
        /// <summary>
        /// Ignored: the drawable is never tinted.
        /// </summary>
        public void SetColorFilter(Color color) { }
        internal override void ReadAttributes(IAttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.GetAttributeResourceValue(XmlAttributeSet.AndroidNamespace, "src", 0) is var src && src != 0) SetImageResource(src);
        }
    }

    public sealed class ScaleType : Java.Lang.Object
    {
        ScaleType(string name) { Name = name; }
        public string Name { get; }
        public static readonly ScaleType Center = new("CENTER"), CenterCrop = new("CENTER_CROP"), CenterInside = new("CENTER_INSIDE"), FitCenter = new("FIT_CENTER"), FitXy = new("FIT_XY"), Matrix = new("MATRIX");
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        int progress;
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        /// <summary>
        /// Lowering Max does not pull Progress down here; Android's setMax clamps the current
        /// progress to the new maximum.
        /// </summary>
        public int Max { get; set; } = 100;
        public int Min { get; set; }
        public bool Indeterminate { get; set; }
        public int SecondaryProgress { get; set; }
        public virtual int Progress { get => progress; set => SetProgress(value, false); }
        /// <summary>
        /// Progress is set even while Indeterminate; Android's ProgressBar ignores progress changes
        /// in indeterminate mode.
        /// </summary>
        internal virtual void SetProgress(int value, bool fromUser) => progress = Math.Clamp(value, Min, Max);
        public void IncrementProgressBy(int diff) => Progress += diff;
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        internal override void SetProgress(int value, bool fromUser)
        {
            var old = Progress;
            base.SetProgress(value, fromUser);
            if (old != Progress) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected FrameLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected LinearLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Orientation Orientation { get; set; }
        public float WeightSum { get; set; }
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        /// <summary>
        /// Ignored: no divider is kept.
        /// </summary>
        public void SetDividerDrawable(Drawable divider) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(attrs);
        internal override void ReadAttributes(IAttributeSet a)
        {
            base.ReadAttributes(a);
            if (a.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "orientation") == "vertical") Orientation = Orientation.Vertical;
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : this(attrs) { }
            internal LayoutParams(IAttributeSet attrs) : base(attrs)
            {
                if (float.TryParse(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var w)) Weight = w;
            }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        /// <summary>
        /// Orientation is left horizontal unless the XML says vertical. Android's TableLayout is
        /// vertical in every constructor.
        /// </summary>
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected RelativeLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new();
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
            public void AddRule(LayoutRules verb, int subject) => rules[verb] = subject;
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public bool SmoothScrollingEnabled { get; set; } = true;
        /// <summary>
        /// No clamping to the child's size here. Android's ScrollView.scrollTo keeps the offset
        /// inside the scrollable range, so a large or negative y never sticks there.
        /// </summary>
        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
        /// <summary>
        /// Jumps at once; Android animates smooth scrolls.
        /// </summary>
        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        /// <summary>
        /// Always true and never scrolls; Android's fullScroll moves to the top or bottom and
        /// reports whether it moved.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// No clamping to the child's width here, unlike Android's HorizontalScrollView.
        /// </summary>
        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public sealed class Space : View
    {
        public Space(Context context) : base(context) { }
        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IFilterable : IJavaObject { Filter Filter { get; } }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o.OnChanged(); }
        public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToList()) o.OnInvalidated(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(ICharSequence constraint);
        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);
        public virtual ICharSequence ConvertResultToStringFormatted(Java.Lang.Object resultValue) => new Java.Lang.String(resultValue?.ToString() ?? "");
        /// <summary>Filters, then publishes on the UI thread.</summary>
        public void InvokeFilter(ICharSequence constraint)
        {
            // PerformFiltering runs synchronously on the calling thread here; Android's Filter
            // runs it on a worker thread. Only PublishResults is posted to the main looper, as on
            // Android.
            var results = PerformFiltering(constraint);
            Android.OS.Looper.MainLooper.Post(() => PublishResults(constraint, results));
        }
        /// <summary>
        /// A null constraint reaches PerformFiltering as an empty string here; Android's Filter
        /// passes null through.
        /// </summary>
        public void InvokeFilter(string constraint) => InvokeFilter(new Java.Lang.String(constraint ?? ""));
        public class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }
    }

    /// <summary>A view whose children are rows built by its adapter (all rows, up to a limit).</summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        /// <summary>
        /// Android builds only the rows that fit on screen. Here every row up to this cap becomes a
        /// child, so a 500-item adapter yields 200 rows and positions past 199 have no view.
        /// </summary>
        internal const int MaxRows = 200;
        DataSetObserver observer;
        IAdapter observed;
        internal readonly List<View> Headers = new(), Footers = new();

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AdapterView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        /// <summary>
        /// Always 0 here, because every row is a child and nothing scrolls. On Android this follows
        /// the scroll position.
        /// </summary>
        public int FirstVisiblePosition => 0;
        public int LastVisiblePosition => ChildCount - 1;
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public View EmptyView { get; set; }
        public IOnItemClickListener OnItemClickListener { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter is { } a && position >= 0 && position < a.Count ? a.GetItem(position) : null;
        public long GetItemIdAtPosition(int position) => RawAdapter is { } a && position >= 0 && position < a.Count ? a.GetItemId(position) : long.MinValue;
        public int GetPositionForView(View view) { for (var v = view; v != null; v = v.Parent as View) if (v.Parent == this) return IndexOfChild(v); return InvalidPosition; }

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (OnItemClickListener == null && ItemClick == null) return false;
            view?.PlaySoundEffect(SoundEffects.Click);
            OnItemClickListener?.OnItemClick(this, view, position, id);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal bool PerformItemLongClick(View view, int position, long id)
        {
            var args = new ItemLongClickEventArgs(false, this, view, position, id);
            ItemLongClick?.Invoke(this, args);
            return args.Handled;
        }

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            // Fires right away on every call, even for the position already selected. On Android,
            // selection callbacks come after layout and only when the selected position changes.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, GetItemIdAtPosition(position)));
        }

        /// <summary>Called when the adapter changes: follow its data set and rebuild the rows.</summary>
        internal void Observe(IAdapter adapter)
        {
            if (observed != null && observer != null) observed.UnregisterDataSetObserver(observer);
            observed = adapter;
            if (adapter != null) adapter.RegisterDataSetObserver(observer ??= new ActionObserver(RefreshRows));
            RefreshRows();
        }

        internal virtual void RefreshRows()
        {
            var adapter = RawAdapter;
            var old = new List<View>();
            for (var i = Headers.Count; i < ChildCount - Footers.Count; i++) old.Add(GetChildAt(i));
            RemoveAllViews();
            foreach (var h in Headers) AddView(h);
            for (int i = 0, n = Math.Min(adapter?.Count ?? 0, MaxRows); i < n; i++)
            {
                var convert = i < old.Count && adapter.GetItemViewType(i) >= 0 ? old[i] : null;
                var row = adapter.GetView(i, convert, this);
                if (row == null) continue;
                if (row.Parent is ViewGroup p) p.RemoveView(row);
                AddView(row);
            }
            foreach (var f in Footers) AddView(f);
            if (EmptyView != null) EmptyView.Visibility = (adapter?.Count ?? 0) == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        public interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AdapterView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public virtual T Adapter { get => adapter; set { adapter = value; Observe(value); } }
        internal override IAdapter RawAdapter => adapter;
    }

    /// <summary>
    /// A spinner (dialog mode): it shows the selected row, the first one once it has rows; a click opens a dialog of
    /// its rows over the window, which loses the focus while the dialog is up, and the row picked there is selected.
    /// </summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { Clickable = true; }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        protected Spinner(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public override void SetSelection(int position)
        {
            base.SetSelection(position);
            RefreshRows();
        }

        internal override void RefreshRows()
        {
            var adapter = RawAdapter;
            RemoveAllViews();
            if (adapter == null || adapter.Count == 0) return;
            // As after a layout pass, the first row is selected later unless a row is selected meanwhile.
            if (SelectedItemPosition < 0 || SelectedItemPosition >= adapter.Count) { Post(() => { if (SelectedItemPosition < 0 && RawAdapter?.Count > 0) SetSelection(0); }); return; }
            AddView(adapter.GetView(SelectedItemPosition, null, this));
        }

        public override bool PerformClick()
        {
            base.PerformClick();
            var adapter = RawAdapter;
            if (adapter == null || !Enabled) return false;
            var window = Context as Android.App.Activity;
            var dialog = new Android.App.AlertDialog.Builder(Context)
                .SetItems(Enumerable.Range(0, adapter.Count).Select(i => adapter.GetItem(i)?.ToString()).ToArray(), (s, e) => SetSelection(e.Which))
                .SetOnDismissListener((s, e) => window?.OnWindowFocusChanged(true))
                .Create();
            window?.OnWindowFocusChanged(false);
            dialog.Show();
            return true;
        }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IOnScrollListener scrollListener;
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AbsListView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public ChoiceMode ChoiceMode { get; set; }
        public bool FastScrollEnabled { get; set; }
        public bool SmoothScrollbarEnabled { get; set; } = true;
        public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;
        /// <summary>
        /// Nothing moves: the listener gets a Fling then Idle, with 0 as the first visible row and
        /// every child counted as visible. Android changes the first visible position as it
        /// scrolls.
        /// </summary>
        public void SmoothScrollToPosition(int position) => ScrollToRow(position);
        public void SmoothScrollToPositionFromTop(int position, int offset) => ScrollToRow(position);
        public void SmoothScrollToPositionFromTop(int position, int offset, int duration) => ScrollToRow(position);
        void ScrollToRow(int position)
        {
            scrollListener?.OnScrollStateChanged(this, ScrollState.Fling);
            scrollListener?.OnScroll(this, 0, ChildCount, Count);
            scrollListener?.OnScrollStateChanged(this, ScrollState.Idle);
        }
        public int PointToPosition(int x, int y)
        {
            for (int i = 0; i < ChildCount; i++) { var c = GetChildAt(i); if (x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) return i; }
            return InvalidPosition;
        }
        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ListView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public void SetDivider(Drawable divider) => Divider = divider;
        public int HeaderViewsCount => Headers.Count;
        public int FooterViewsCount => Footers.Count;
        public void AddHeaderView(View v) { Headers.Add(v); RefreshRows(); }
        public void AddFooterView(View v) { Footers.Add(v); RefreshRows(); }
        public bool RemoveHeaderView(View v) { var r = Headers.Remove(v); RefreshRows(); return r; }
        public bool RemoveFooterView(View v) { var r = Footers.Remove(v); RefreshRows(); return r; }
        public override void SetSelection(int position) => base.SetSelection(position);

        public class FixedViewInfo : Java.Lang.Object
        {
            public FixedViewInfo(ListView listView) { }
            public Java.Lang.Object Data { get; set; }
            public bool IsSelectable { get; set; }
            public View View { get; set; }
        }
    }

    /// <summary>A text field with a drop-down of adapter rows; a picked row becomes the text.</summary>
    public class AutoCompleteTextView : EditText
    {
        IListAdapter adapter;
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AutoCompleteTextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public IListAdapter Adapter { get => adapter; set => adapter = value; }
        public void SetAdapter(IListAdapter value) => adapter = value;
        public int Threshold { get; set; } = 2;
        public int DropDownWidth { get; set; }
        public int DropDownHeight { get; set; }
        public int ListSelection { get; set; } = AdapterView.InvalidPosition;
        public bool IsPopupShowing { get; private set; }
        public bool IsPerformingCompletion { get; private set; }

        public virtual bool EnoughToFilter() => Text.Length >= Threshold;
        public virtual void ShowDropDown() => IsPopupShowing = true;
        public virtual void DismissDropDown() => IsPopupShowing = false;
        protected virtual void PerformFiltering(ICharSequence text, int keyCode) => (adapter as IFilterable)?.Filter?.InvokeFilter(text);
        protected virtual void ReplaceText(ICharSequence text) { Text = text.ToString(); SetSelection(Text.Length); }
        protected virtual ICharSequence ConvertSelectionToStringFormatted(Java.Lang.Object selectedItem) => (adapter as IFilterable)?.Filter?.ConvertResultToStringFormatted(selectedItem) ?? new Java.Lang.String(selectedItem?.ToString() ?? "");

        protected override void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
            if (IsPerformingCompletion || !IsFocused) return;
            if (EnoughToFilter()) { PerformFiltering(text, 0); ShowDropDown(); } else DismissDropDown();
        }

        /// <summary>Picks a row of the drop-down: the text becomes the row's item, then ItemClick runs.</summary>
        public void PerformCompletion(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            IsPerformingCompletion = true;
            try { ReplaceText(ConvertSelectionToStringFormatted(adapter.GetItem(position))); }
            finally { IsPerformingCompletion = false; }
            DismissDropDown();
            // Parent and view are null here. Android's AutoCompleteTextView reports the drop-down
            // list and the row view that was picked.
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, null, position, adapter.GetItemId(position)));
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            if (!gainFocus) DismissDropDown();
        }
    }

    public class TimePicker : FrameLayout
    {
        int hour = DateTime.Now.Hour, minute = DateTime.Now.Minute;
        IOnTimeChangedListener listener;
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected TimePicker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
        public int Hour { get => hour; set => Set(value, minute); }
        public int Minute { get => minute; set => Set(hour, value); }
        public Integer CurrentHour { get => new Integer(hour); set => Hour = value.IntValue(); }
        public Integer CurrentMinute { get => new Integer(minute); set => Minute = value.IntValue(); }
        public bool Is24HourView { get; private set; }
        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = is24HourView.BooleanValue();
        public void SetOnTimeChangedListener(IOnTimeChangedListener l) => listener = l;
        void Set(int h, int m)
        {
            if (h == hour && m == minute) return;
            hour = h; minute = m;
            listener?.OnTimeChanged(this, h, m);
            TimeChanged?.Invoke(this, new TimeChangedEventArgs(h, m));
        }
        public interface IOnTimeChangedListener : IJavaObject { void OnTimeChanged(TimePicker view, int hourOfDay, int minute); }
        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }

    public class DatePicker : FrameLayout
    {
        DateTime date = DateTime.Today;
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<DateChangedEventArgs> DateChanged;
        public int Year => date.Year;
        /// <summary>Zero-based, as on the device.</summary>
        public int Month => date.Month - 1;
        public int DayOfMonth => date.Day;
        /// <summary>
        /// Not enforced: UpdateDate accepts any date. Android's DatePicker clamps the date between
        /// MinDate and MaxDate.
        /// </summary>
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public DateTime DateTime { get => date; set => UpdateDate(value.Year, value.Month - 1, value.Day); }
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var d = new DateTime(year, month + 1, dayOfMonth);
            if (d == date) return;
            date = d;
            DateChanged?.Invoke(this, new DateChangedEventArgs(year, month, dayOfMonth));
        }
        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
        }
    }

    /// <summary>A menu shown by a view; while shown the device lists it and can pick its items.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        IOnMenuItemClickListener listener;
        public PopupMenu(Context context, View anchor) { Context = context; Anchor = anchor; Menu = new MenuBuilder(context); }
        public Context Context { get; }
        public View Anchor { get; }
        public IMenu Menu { get; }
        public MenuInflater MenuInflater => new MenuInflater(Context);
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public void Inflate(int menuRes) => MenuInflater.Inflate(menuRes, Menu);
        public void SetOnMenuItemClickListener(IOnMenuItemClickListener l) => listener = l;
        public void Show() => Android.App.AppHost.ShowPopup(this);
        public void Dismiss() => Android.App.AppHost.DismissPopup(this);

        internal bool Pick(IMenuItem item)
        {
            Dismiss();
            var handled = listener?.OnMenuItemClick(item) ?? false;
            if (MenuItemClick != null) { var a = new MenuItemClickEventArgs(true, item); MenuItemClick(this, a); handled |= a.Handled; }
            return handled;
        }

        public interface IOnMenuItemClickListener : IJavaObject { bool OnMenuItemClick(IMenuItem item); }
        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    /// <summary>A short message, written to the device output when shown.</summary>
    public class Toast : Java.Lang.Object
    {
        string text;
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { text = text, Duration = duration };
        public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, (context?.Resources ?? Resources.System).GetString(resId), duration);
        public void SetText(string s) => text = s;
        public void SetText(int resId) => text = Context.Resources.GetString(resId);
        public void Show() => Android.App.AppHost.Print($"[toast] {text ?? (View as TextView)?.Text}");
        /// <summary>
        /// Does nothing; Show has already written the message out by the time it could be
        /// cancelled.
        /// </summary>
        public void Cancel() { }
    }
}
