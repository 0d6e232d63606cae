/*
 * Range field pairing the base field's value with a second value, Value2, which lives in a private
 * field or, with the seven-argument constructor, is read and written through the view model's
 * second getter and setter. In that mode a handler on the view model's PropertyChanged turns
 * changes of the second property name into Value2 notifications. Setting Editable sets both
 * per-input flags, and three events are each exposed as a command for the views.
 */
using System;
using System.ComponentModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldRange : EditableDataField
    {
        /// <summary>
        /// True only when the seven-argument constructor ran; it decides whether Value2 goes
        /// through _getValue2/_setValue2 or through _value2.
        /// </summary>
        private readonly bool _usesViewModelProperty2;
        private readonly string _propertyName2;
        private readonly Func<object> _getValue2;
        private readonly Action<object> _setValue2;
        private object _value2;

        private bool _value1Editable;
        /// <summary>
        /// Both per-input flags start false until Editable or the flags themselves are set.
        /// </summary>
        private bool _value2Editable;
        private bool _infoIconVisible;

        /// <summary>
        /// Without view-model delegates Value2 is kept only in _value2, so it starts null.
        /// </summary>
        public EditableDataFieldRange()
        {
            Value2Label = "/";
        }

        public EditableDataFieldRange(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue, string propertyName2, Func<object> getValue2, Action<object> setValue2) : base(viewModel, propertyName, getValue, setValue)
        {
            _usesViewModelProperty2 = true;
            _propertyName2 = propertyName2;
            _getValue2 = getValue2;
            _setValue2 = setValue2;

            // Unlike the base constructor, viewModel is not checked here, so a null one throws.
            viewModel.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == _propertyName2)
                {
                    OnPropertyChanged(nameof(Value2));
                }
            };

            Value2Label = "/";
        }

        public object Value2
        {
            // In view-model mode each read calls the getter again and _value2 stays unused.
            get { return _usesViewModelProperty2 ? _getValue2() : _value2; }
            set
            {
                // Only compared outside view-model mode, where _value2 holds the value; in that
                // mode the view model always receives the write, null included.
                if (!_usesViewModelProperty2 && Equals(_value2, value)) return;

                if (_usesViewModelProperty2)
                {
                    // No notification here; the subscription on _propertyName2 refreshes the
                    // binding.
                    _setValue2(value);
                }
                else
                {
                    _value2 = value;
                    OnPropertyChanged(nameof(Value2));
                }
            }
        }

        public object Value2Label { get; set; }

        public event Action Value1ActionDone;
        /// <summary>
        /// Each read builds a new command; with no handler attached, executing it does nothing.
        /// </summary>
        public IMvxCommand Value1ActionDoneCommand => new MvxCommand(() => Value1ActionDone?.Invoke());

        public event Action Value1ActionNext;
        public IMvxCommand Value1ActionNextCommand => new MvxCommand(() => Value1ActionNext?.Invoke());

        public event Action InfoClick;
        public IMvxCommand InfoClickCommand => new MvxCommand(() => InfoClick?.Invoke());

        /// <summary>
        /// Setting Editable sets both inputs; each can be changed on its own afterwards.
        /// </summary>
        public override bool Editable
        {
            // Reading returns only the base flag, so it can differ from Value1Editable or
            // Value2Editable once either is changed on its own.
            get { return base.Editable; }
            set
            {
                base.Editable = value;
                Value1Editable = value;
                Value2Editable = value;
            }
        }

        public bool Value1Editable
        {
            get { return _value1Editable; }
            set
            {
                _value1Editable = value;
                OnPropertyChanged(nameof(Value1Editable));
            }
        }

        public bool Value2Editable
        {
            get { return _value2Editable; }
            set
            {
                _value2Editable = value;
                OnPropertyChanged(nameof(Value2Editable));
            }
        }

        public bool InfoIconVisible
        {
            get => _infoIconVisible;
            set
            {
                _infoIconVisible = value;
                OnPropertyChanged(nameof(InfoIconVisible));
            }
        }
    }
}
