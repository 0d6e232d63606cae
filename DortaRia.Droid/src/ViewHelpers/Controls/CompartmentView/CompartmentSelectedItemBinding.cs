/*
 * Reports the view's selected compartment back to the bound source. By default it binds one way to
 * source: it subscribes to SelectedCompartmentChanged, fires the new compartment as the bound
 * value, and removes the handler on dispose.
 */
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentSelectedItemBinding : MvxAndroidTargetBinding
    {
        protected CompartmentInfoView Civ => (CompartmentInfoView)Target;

        public CompartmentSelectedItemBinding(CompartmentInfoView civ)
            : base(civ)
        {
        }

        Compartment _currentValue;

        private void CompartmentSelected(object sender, EventArgs e)
        {
            var civ = Civ;
            if (civ == null)
                return;
            // The value is stored before firing, so a later SetValueImpl with the same compartment
            // leaves it as it is. If the target view is no longer available, nothing is sent.
            FireValueChanged(_currentValue = civ.SelectedCompartment);
        }

        /// <summary>
        /// Values pushed from the source only update _currentValue and never set the view's
        /// SelectedCompartment. A null value is ignored.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            var civ = (CompartmentInfoView)target;
            if (value == null)
                return;
            if (!value.Equals(_currentValue))
                _currentValue = (Compartment)value;
        }

        bool _subscribed;

        public override void SubscribeToEvents()
        {
            var civ = Civ;
            if (civ == null)
                return;
            civ.SelectedCompartmentChanged += CompartmentSelected;
            // The flag makes Dispose remove the handler only when SubscribeToEvents actually added
            // it.
            _subscribed = true;
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                var civ = Civ;
                if (civ != null && _subscribed)
                {
                    // The handler is removed only on explicit disposal, after the base class has
                    // disposed.
                    civ.SelectedCompartmentChanged -= CompartmentSelected;
                    _subscribed = false;
                }
            }
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWayToSource;

        public override Type TargetValueType => typeof(Compartment);
    }
}
