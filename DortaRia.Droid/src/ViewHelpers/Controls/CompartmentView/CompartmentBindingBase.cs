using System;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    /// <summary>
    /// One-way binding that hands each value from the view model to the control through the given
    /// setter.
    /// </summary>
    public abstract class CompartmentBindingBase<T> : MvxAndroidTargetBinding
    {
        private readonly Action<CompartmentInfoView, T> _setter;

        protected CompartmentBindingBase(CompartmentInfoView target, Action<CompartmentInfoView, T> setter)
            : base(target)
        {
            _setter = setter;
        }

        protected override void SetValueImpl(object target, object value)
        {
            _setter((CompartmentInfoView)target, value is T typed ? typed : default);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetValueType => typeof(T);
    }
}
