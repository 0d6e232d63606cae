using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.DB.Enums;
using MvvmCross.Commands;

namespace DortaRia.Core.Dialogs
{
    /// <summary>One time log entry as the time log screens show it.</summary>
    public class TimeEntry : INotifyPropertyChanged
    {
        private bool _expanded;
        private Action _changed;

        public int Id { get; set; }
        public ZeiterfassungTyp TimeType { get; set; }
        public int TimeDefId { get; set; }
        public string Name { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public string Info4 { get; set; }
        public List<FVDB.AdditionalField> AdditionalFields { get; set; }
        public TimeSpan Duration => To - From;
        public bool IsLandscapeMode { get; set; }
        public bool IsEditable { get; private set; }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                OnPropertyChanged();
            }
        }

        public IMvxCommand ToggleExpandCommand => new MvxCommand(() => Expanded = !Expanded);

        /// <summary>Whether the entry can be edited on screen, and what to do after it changed.</summary>
        public void SetPropertiesForGui(bool editable, Action changed)
        {
            IsEditable = editable && TimeType != ZeiterfassungTyp.StgSuspend;
            _changed = changed;
        }

        /// <summary>Edits the entry in the time log dialog (away from the UI thread, as the dialog is waited for), then reports the change.</summary>
        public IMvxCommand EditCommand => new MvxCommand(() => System.Threading.Tasks.Task.Run(() =>
        {
            UI.ShowEditTimeLog(Id);
            NotifyChanged();
        }));

        public void NotifyChanged() => _changed?.Invoke();

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
