/*
 * Holds the state of one measuring system for a view: its register configuration, status object,
 * last extra status event, and two text values. The two text values, Status and Transfer, raise
 * PropertyChanged only when they actually change. The other properties are plain and raise no
 * notification, so bindings to them do not see later updates.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Core.ViewContracts.Data
{
    public class MeasuringSystemInfo : INotifyPropertyChanged
    {
        private string _status;
        private string _transfer;

        public SetMeasurementSystem Register { get; set; }

        public StatusMeasuringSystem StatusMeasuringSystem { get; set; }

        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Comparing first avoids redundant notifications when the same status text is set
                // repeatedly.
                if (_status != value)
                {
                    _status = value;

                    OnPropertyChanged(nameof(Status));
                }
            }
        }

        public EventMeasuringSystemStatusExtra LastStatusExtra { get; set; }

        public string Transfer
        {
            get
            {
                return _transfer;
            }
            set
            {
                if (_transfer != value)
                {
                    this._transfer = value;

                    OnPropertyChanged(nameof(Transfer));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
