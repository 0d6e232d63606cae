/*
 * Describes a settings row built around a button: it holds the button caption and the action to
 * run, raising a change notification when either is assigned, and exposes a command that runs that
 * action while the field is editable.
 */
using System;
using System.ComponentModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsButton : EditableDataField
    {
        private string _buttonText;
        public EditableDataFieldSettingsButton()
        {
        }

        public EditableDataFieldSettingsButton(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object> getValue,
            Action<object> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSettingsButton(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public string ButtonText
        {
            get => _buttonText;
            set
            {
                _buttonText = value;
                OnPropertyChanged(nameof(ButtonText));
            }
        }

        private Action _clickAction;
        public Action ClickAction
        {
            get => _clickAction;
            set
            {
                _clickAction = value;
                OnPropertyChanged(nameof(ClickAction));
            }
        }

        /// <summary>
        /// The field counts as button-only when its Title is null or empty.
        /// </summary>
        public bool ButtonOnly => string.IsNullOrEmpty(Title);

        
        /// <summary>
        /// A new command is built on every read, so it wraps whatever ClickAction holds at that
        /// moment; its can-execute check reads Editable each time it is queried.
        /// </summary>
        public IMvxCommand ButtonClickCommand => new MvxCommand(ClickAction, () => Editable);
    }
}
