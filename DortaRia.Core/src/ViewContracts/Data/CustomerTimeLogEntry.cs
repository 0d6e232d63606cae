/*
 * Tracks time spent on a customer activity with a start/stop timer that a view can bind to. Each
 * execution of TimerCommand flips IsTimerActive. Turning it on creates a System.Threading.Timer
 * that first fires after one second and then every second; each tick adds one second to
 * TimeDuration on the UI thread. Turning it off disposes the timer, and the accumulated duration
 * is kept for the next start.
 */
using System;
using System.Collections.Generic;
using static DortaRia.Core.TimeTable.TimeDB;
using System.ComponentModel;
using System.Threading;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Data
{
    public class CustomerTimeLogEntry : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        public List<DefaultEntry> ActivitiesList { get; private set; }
        public DefaultEntry SpinnerValue { get; set; }
        public TimeSpan _timeDuration;
        private bool _isTimerActive;
        private Timer _timer;

        public TimeSpan TimeDuration
        {
            get
            {
                return _timeDuration;
            }
            set
            {
                _timeDuration = value;
                RaisePropertyChanged("TimeDuration");
            }
        }


        public bool IsTimerActive
        {
            get
            {
                return _isTimerActive;
            }
            set
            {
                _isTimerActive = value;
                RaisePropertyChanged("IsTimerActive");
            }
        }

        public Timer Timer
        {
            get
            {
                return _timer;
            }
            set
            {
                _timer = value;
                RaisePropertyChanged("Timer");
            }
        }

        public IMvxCommand TimerCommand
        {
            get
            {
                // A new command object is created on every read of this property.
                return new MvxCommand(() => StartTimer());
            }
        }

        private void StartTimer()
        {
            IsTimerActive = !IsTimerActive;

            if (!IsTimerActive)
            {
                // Stopping disposes the timer but keeps the reference, so Timer holds a disposed
                // instance until the next start replaces it.
                Timer.Dispose();
            }
            else
            {
                // The state argument is passed through to the callback, but UpdateTimeDuration
                // ignores it.
                Timer = new Timer(tmCallback =>
                {
                    UpdateTimeDuration(tmCallback);
                }, "test", 1000, 1000);
            }
        }

        private void UpdateTimeDuration(object objectInfo)
        {
            // Running the increment on the UI thread keeps TimeDuration changes and their
            // PropertyChanged notifications on the thread the view reads from.
            UI.RunOnUiThread(() => {
                TimeDuration = TimeDuration.Add(new TimeSpan(0, 0, 1));
            });
        }
        public CustomerTimeLogEntry(List<DefaultEntry> activities)
        {
            ActivitiesList = new List<DefaultEntry>();
            ActivitiesList = activities;
            // Sets the starting duration to zero; the notification raised here has no subscribers
            // yet.
            TimeDuration = new TimeSpan(0, 0, 0);
        }
    }
}
