/*
 * Extends the combobox field with a StatusMeasuringSystem status, a register name and id, and a
 * click action. Setting Status notifies the derived RegisterStatus text and IsRegisterConnected
 * flag, which have no setters, and setting the click action makes bindings fetch a fresh
 * ArticlesButtonClickedCommand.
 */
using System;
using System.ComponentModel;
using MvvmCross.Commands;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsMSys : EditableDataFieldSettingsBtCombobox
    {
        private StatusMeasuringSystem _status;
        public EditableDataFieldSettingsMSys()
        {
        }

        public EditableDataFieldSettingsMSys(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSettingsMSys(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public StatusMeasuringSystem Status
        {
            get => _status;
            set {
                _status = value;
                // Only the two derived properties are notified, not Status itself; the
                // RegisterStatus text comes from MSysConnection.GetRegisterStatus.
                OnPropertyChanged("RegisterStatus");
                OnPropertyChanged("IsRegisterConnected");
            }
        }

        public string RegisterName { get; set; }
        public int RegisterId { get; set; }

        public string RegisterStatus => MSysConnection.GetRegisterStatus(Status);
        /// <summary>
        /// Every status other than Kein and Nicht_angeschlosen counts as connected, so any further
        /// enum value is treated as connected.
        /// </summary>
        public bool IsRegisterConnected => Status != StatusMeasuringSystem.Kein && Status != StatusMeasuringSystem.Nicht_angeschlosen;

        private Action _clickAction;
        public Action ClickAction
        {
            get => _clickAction;
            set
            {
                _clickAction = value;
                OnPropertyChanged("ClickAction");
                // The command is rebuilt on each read, so notifying its name makes bindings pick
                // up a command wrapping the new action; it can run only while the field is
                // editable and an action is set.
                OnPropertyChanged("ArticlesButtonClickedCommand");
            }
        }
        public IMvxCommand ArticlesButtonClickedCommand => new MvxCommand(ClickAction, () => Editable && ClickAction != null);
    }
}
