/*
 * A search box built from an inflated layout that holds a text field, a lens icon and a cancel
 * icon. The two icons swap as the text goes from empty to non-empty and back, and tapping cancel
 * clears the text. Constructors that receive an attribute set copy a hint attribute onto the text
 * field after inflation, because the field has to exist first. The nested binding lets MvvmCross
 * bind the field's text two-way: view-model values are written into the field, and each
 * AfterTextChanged pushes the current text back.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Binding;
using DortaRia.Droid.Controls.IxrorioMvxListView;
using Id = DortaRia.Droid.Controls.Resource.Id;

namespace DortaRia.Droid.Controls
{
    public class CancelableEditText : RelativeLayout
    {
        public EditText SearchText { get; set; }
        private ImageView _ivLens;
        private ImageView _ivCancel;

        /// <summary>
        /// This constructor does not call Init, so SearchText and both icons stay unset on
        /// instances created through it.
        /// </summary>
        protected CancelableEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CancelableEditText(Context context) : base(context)
        {
            Init(context);
        }

        public CancelableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
            ApplyAttributes(context, attrs);
        }

        public CancelableEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init(context);
            ApplyAttributes(context, attrs);
        }

        private void Init(Context context)
        {
            // Inflating with this control as the root attaches the layout's children to it, so the
            // lookups below search inside this control.
            View v = LayoutInflater.From(context).Inflate(Resource.Layout.cancelableedittext, this);
            SearchText = v.FindViewById<EditText>(Resource.Id.searchfield);
            SearchText.ImeOptions = ImeAction.Done;
            _ivLens = v.FindViewById<ImageView>(Resource.Id.lens);
            _ivCancel = v.FindViewById<ImageView>(Resource.Id.cancel);
            // The cancel icon starts hidden and the lens starts visible, which matches an empty
            // field.
            _ivCancel.Visibility = ViewStates.Gone;

            SearchText.TextChanged += (sender, args) =>
            {
                if (string.IsNullOrEmpty(SearchText.Text))
                {
                    // The icons are toggled only when the lens state disagrees with the text, so
                    // repeated edits in the same state do no view work, and the two visibilities
                    // are flipped together.
                    if (_ivLens.Visibility != ViewStates.Visible)
                    {
                        _ivLens.Visibility = ViewStates.Visible;
                        _ivCancel.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    if (_ivLens.Visibility == ViewStates.Visible)
                    {
                        _ivLens.Visibility = ViewStates.Gone;
                        _ivCancel.Visibility = ViewStates.Visible;
                    }
                }
            };

            _ivCancel.Click += (sender, args) =>
            {
                // Clearing the text raises TextChanged, which brings the lens back; for a bound
                // field it also raises AfterTextChanged, which sends the empty string to the view
                // model.
                SearchText.Text = "";
            };
        }

        private void ApplyAttributes(Context context, IAttributeSet attrs)
        {
            using (var a = context.ObtainDisposableStyledAttributes(attrs, Resource.Styleable.CancelableEditText))
            {
                // Each index the array yields is checked, and only the hint attribute is applied.
                foreach (int i in a)
                {
                    if (i == Resource.Styleable.CancelableEditText_hint)
                    {
                        SearchText.Hint = a.GetString(i);
                    }
                }
            }
        }

        public class TextBinding : MvxAndroidTargetBinding
        {
            private readonly CancelableEditText _view;
            private bool _subscribed;

            public TextBinding(object target) : base(target)
            {
                // The target is cast here, so binding to any other view type fails at
                // construction.
                _view = (CancelableEditText)target;
            }

            public override Type TargetValueType { get { return typeof(string); } }

            protected override void SetValueImpl(object target, object value)
            {
                // A null or non-string value is shown as an empty field.
                string newText = value as string ?? "";
                _view.SearchText.Text = newText;
            }

            public override MvxBindingMode DefaultMode
            {
                get { return MvxBindingMode.TwoWay; }
            }

            public override void SubscribeToEvents()
            {
                // AfterTextChanged fires after every edit, including those made by SetValueImpl,
                // so a value written from the view model is echoed back through FireValueChanged.
                _view.SearchText.AfterTextChanged += EditTextOnAfterTextChanged;
                _subscribed = true;
            }
            private void EditTextOnAfterTextChanged(object sender, AfterTextChangedEventArgs afterTextChangedEventArgs)
            {
                FireValueChanged(_view.SearchText.Text);
            }

            protected override void Dispose(bool isDisposing)
            {
                base.Dispose(isDisposing);

                if (isDisposing)
                {
                    // The _subscribed flag ensures the handler is only removed if
                    // SubscribeToEvents actually added it.
                    if (_view != null && _subscribed)
                    {
                        _view.SearchText.AfterTextChanged -= EditTextOnAfterTextChanged;
                        _subscribed = false;
                    }
                }
            }
        }
    }
}
