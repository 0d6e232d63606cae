// Stands in for MvvmCross 8's Android half: the Android binding context, BindingInflate (a layout inflated with its
// local:MvxBind attributes bound to the data context), the binding context in use while a layout inflates, and
// the Android target bindings; written from the app's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Extensions;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    /// <summary>
    /// A binding context that inflates layouts: each view made from a layout element with an MvxBind attribute
    /// (any namespace, e.g. local:MvxBind) is bound by that text against this context's data context. While a
    /// layout inflates, this context is <see cref="MvxAndroidBindingContextHelpers.Current"/>, so list views and
    /// adapters created by the layout bind their rows and headers through it.
    /// </summary>
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _context;

        public MvxAndroidBindingContext(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _context = context;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        /// <summary>As LayoutInflater.Inflate: the view is added to a given parent.</summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder?.LayoutInflater
                           ?? LayoutInflater.From(_context ?? viewGroup?.Context ?? throw new MvxException("Binding context has neither a context nor a layout inflater"));
            var bindingInflater = inflater.CloneInContext(_context ?? inflater.Context);
            bindingInflater.Factory = new MvxBindingLayoutFactory(this, inflater.Factory);
            using (MvxAndroidBindingContextHelpers.Push(this))
                return bindingInflater.Inflate(resourceId, viewGroup, attachToRoot);
        }

        /// <summary>Makes each view and binds its MvxBind text. "Mvx.Name" names a view of this stand-in.</summary>
        private sealed class MvxBindingLayoutFactory : Java.Lang.Object, LayoutInflater.IFactory
        {
            private readonly MvxBindingContext _bindingContext;
            private readonly LayoutInflater.IFactory _inner;

            public MvxBindingLayoutFactory(MvxBindingContext bindingContext, LayoutInflater.IFactory inner)
            {
                _bindingContext = bindingContext;
                _inner = inner;
            }

            public View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
            {
                if (name.StartsWith("Mvx.", StringComparison.Ordinal))
                    name = name.Substring("Mvx.".Length);
                var view = _inner?.OnCreateView(parent, name, context, attrs) ?? LayoutInflater.CreateView(context, name, attrs);
                var bindingText = attrs?.GetAttributeValue(null, "MvxBind");
                if (view != null && !string.IsNullOrWhiteSpace(bindingText))
                    _bindingContext.CreateBindings(view, bindingText);
                return view;
            }
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic] private static Stack<IMvxAndroidBindingContext> _current;

        /// <summary>The binding context whose layout is inflating on this thread, or null.</summary>
        public static IMvxAndroidBindingContext Current() => _current is { Count: > 0 } ? _current.Peek() : null;

        internal static IDisposable Push(IMvxAndroidBindingContext context)
        {
            (_current ??= new Stack<IMvxAndroidBindingContext>()).Push(context);
            return new Popper();
        }

        private sealed class Popper : IDisposable
        {
            public void Dispose() => _current.Pop();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup = null)
            => AndroidContext(owner).BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => AndroidContext(owner).BindingInflate(resourceId, viewGroup, attachToRoot);

        private static IMvxAndroidBindingContext AndroidContext(IMvxBindingContextOwner owner)
            => owner.BindingContext as IMvxAndroidBindingContext
               ?? throw new MvxException($"{owner.GetType().Name} has no Android binding context; set it before BindingInflate");
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }

    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxAndroidTargetBinding where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target) : base(target)
        {
        }

        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetValueType => typeof(TValue);

        protected sealed override void SetValueImpl(object target, object value) => SetValueImpl((TTarget)target, (TValue)value);

        protected abstract void SetValueImpl(TTarget target, TValue value);
    }

    /// <summary>"Visible" (true shows, false is Gone), "Hidden" (the reverse) and "Visibility" (a ViewStates or a bool).</summary>
    public class MvxViewVisibilityBinding : MvxAndroidTargetBinding
    {
        private readonly bool _inverted;
        private readonly bool _takesViewStates;

        public MvxViewVisibilityBinding(View target, bool inverted, bool takesViewStates) : base(target)
        {
            _inverted = inverted;
            _takesViewStates = takesViewStates;
        }

        public override Type TargetValueType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            ViewStates state;
            if (_takesViewStates && value is ViewStates states)
                state = states;
            else
                state = (value is bool shown ? shown : value != null) != _inverted ? ViewStates.Visible : ViewStates.Gone;
            ((View)target).Visibility = state;
        }
    }

    /// <summary>"Text": one-way on a TextView, two-way on an EditText (what is typed flows back).</summary>
    public class MvxTextViewTextBinding : MvxAndroidTargetBinding<TextView, string>
    {
        private bool _subscribed;

        public MvxTextViewTextBinding(TextView target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        /// <summary>As MvvmCross, a number the text already reads as (e.g. "2875." while 2875.5 is typed) leaves the text alone.</summary>
        public override void SetValue(object value)
        {
            if (value is double or float or decimal && double.TryParse(Target.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var shown)
                && shown == Convert.ToDouble(value, CultureInfo.CurrentCulture))
                return;
            base.SetValue(value);
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            if (target.Text != (value ?? ""))
                target.Text = value;
        }

        public override void SubscribeToEvents()
        {
            if (_subscribed)
                return;
            Target.AfterTextChanged += OnAfterTextChanged;
            _subscribed = true;
        }

        private void OnAfterTextChanged(object sender, global::Android.Text.AfterTextChangedEventArgs e) => FireValueChanged(Target.Text);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed)
                Target.AfterTextChanged -= OnAfterTextChanged;
            base.Dispose(isDisposing);
        }
    }

    /// <summary>"DrawableId" (a resource id) and "Drawable" on an ImageView.</summary>
    public class MvxImageViewDrawableBinding : MvxAndroidTargetBinding<ImageView, object>
    {
        public MvxImageViewDrawableBinding(ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(ImageView target, object value)
        {
            if (value is global::Android.Graphics.Drawables.Drawable drawable)
                target.SetImageDrawable(drawable);
            else if (value is int id && id != 0)
                target.SetImageResource(id);
            else
                target.SetImageDrawable(null);
        }
    }

    /// <summary>
    /// The Android bindings setup registers before the app's own: visibility, text, images, colors, and the
    /// command properties of the list views (ItemClick, ItemLongClick), which hide the widgets' events of those
    /// names. Other names bind by the core's rules (a command to an event, a value to a property).
    /// </summary>
    public static class MvxAndroidBindingBuilder
    {
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Visible", v => new MvxViewVisibilityBinding(v, false, false)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Hidden", v => new MvxViewVisibilityBinding(v, true, false)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Visibility", v => new MvxViewVisibilityBinding(v, false, true)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("Text", v => new MvxTextViewTextBinding(v)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("DrawableId", v => new MvxImageViewDrawableBinding(v)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("Drawable", v => new MvxImageViewDrawableBinding(v)));
            MvvmCross.Plugin.Color.Platforms.Android.MvxColorBindings.FillTargetFactories(registry);
            foreach (var type in new[] { typeof(MvxListView), typeof(MvvmCross.DroidX.RecyclerView.MvxRecyclerView) })
                foreach (var name in new[] { "ItemClick", "ItemLongClick" })
                    RegisterProperty(registry, type, name);
        }

        private static void RegisterProperty(IMvxTargetBindingFactoryRegistry registry, Type viewType, string name)
        {
            var property = viewType.FindBindableProperty(name);
            if (property != null)
                registry.RegisterFactory(new PropertyFactory(viewType, name, property));
        }

        private sealed class PropertyFactory : IMvxPluginTargetBindingFactory
        {
            private readonly System.Reflection.PropertyInfo _property;

            public PropertyFactory(Type targetType, string targetName, System.Reflection.PropertyInfo property)
            {
                TargetType = targetType;
                TargetName = targetName;
                _property = property;
            }

            public Type TargetType { get; }
            public string TargetName { get; }

            public IMvxTargetBinding CreateBinding(object target, string targetName) => new MvxPropertyInfoTargetBinding(target, _property);
        }
    }
}

// Imported by the app's views; the members it uses live in the namespaces above.
namespace MvvmCross.Platforms.Android.Binding
{
    internal static class NamespaceMarker { }
}
