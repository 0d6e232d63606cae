using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.DB.Enums;
using MvvmCross.Commands;
using Newtonsoft.Json;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// One row of the tour list (a tTour record): number, date, info and the state shown. A tour
    /// whose close is pending keeps an undo action until the close is committed.
    /// </summary>
    [Serializable]
    public class Tour : INotifyPropertyChanged
    {
        private int _index;
        private TourVisualState _state;
        private bool _isStartEnabled;
        private bool _closePending;
        [NonSerialized]
        private Action<Tour> _undoCloseAction;

        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime TourDate { get; set; }
        public string TourInfo { get; set; }
        public string LoadInfo { get; set; }

        /// <summary>The state stored in tTour.state.</summary>
        public TourState StateInternal { get; set; }

        /// <summary>Number shown in the list: 1..n for open tours, negative for closed ones of earlier days.</summary>
        public int Index
        {
            get => _index;
            set { _index = value; RaisePropertyChanged(); }
        }

        public TourVisualState State
        {
            get => _state;
            set
            {
                _state = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsClosed));
            }
        }

        public bool IsClosed => State == TourVisualState.Closed;

        public bool IsStartEnabled
        {
            get => _isStartEnabled;
            set { _isStartEnabled = value; RaisePropertyChanged(); }
        }

        public bool ClosePending
        {
            get => _closePending;
            set { _closePending = value; RaisePropertyChanged(); }
        }

        [JsonIgnore]
        public Action<Tour> UndoCloseAction
        {
            get => _undoCloseAction;
            set { _undoCloseAction = value; RaisePropertyChanged(); }
        }

        /// <summary>Starts the tour; null while it may not be started.</summary>
        [field: NonSerialized]
        [JsonIgnore]
        public Action<Tour> StartTourAction { get; set; }

        public IMvxCommand StartTourCommand => new MvxCommand(() => { if (IsStartEnabled) StartTourAction?.Invoke(this); });

        public IMvxCommand UndoCloseCommand => new MvxCommand(() => UndoCloseAction?.Invoke(this));

        /// <summary>Shows the tour's stops in the tour info dialog (it waits for its close, so off the UI thread); the tour
        /// parameter is the dialog's only (TourInfoViewModel.Dispose takes it off), so it is taken off once the dialog closes:
        /// left on the tour list, a stock count there would book the last opened tour.</summary>
        public IMvxCommand ShowDetailsCommand => new MvxCommand(() =>
        {
            UI.Resolve<IWorkContext>().ViewParameters[ViewParameter.Tour] = this;
            System.Threading.Tasks.Task.Run(() =>
            {
                UI.Resolve<Dialogs.ITourInfoDialog>().ShowDialog();
                UI.Resolve<IWorkContext>().ViewParameters.Remove(ViewParameter.Tour);
            });
        });

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
