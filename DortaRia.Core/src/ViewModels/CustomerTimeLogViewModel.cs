/*
 * Screen model for logging time spent at a customer as a list of activity entries, each with its
 * own timer and duration. A view-level timer moves To to the current time every second. Every
 * entry reports changes: a duration change recomputes the total, and a timer change stops every
 * other running entry timer, so at most one runs. Finishing saves the entries back to back from
 * From, then runs the done callback and disposes.
 */
using MvvmCross.Commands;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

using DortaRia.Common.DB.Enums;
using DortaRia.Common.Extensions;
using DortaRia.Core.Dialogs;
using DortaRia.Core.MultiplatformClasses;
using static DortaRia.Core.TimeTable.TimeDB;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.ViewModels
{
    public class CustomerTimeLogViewModel : DortaRiaBaseViewModel, ICustomerTimeLogViewModel
    {
        private readonly TimeEntry _entry;

        private readonly Action _doneAction;

        private TimeSpan _overallDuration;

        /// <summary>
        /// Loaded once for three entry types and passed to each new entry as its list of selectable
        /// activities.
        /// </summary>
        private readonly System.Collections.Generic.List<DefaultEntry> _activities;

        private Timer _timer;

        public DateTime From
        {
            get { return _entry.From; }
            set
            {
                _entry.From = value;
                RaisePropertyChanged(() => From);
            }
        }

        public DateTime To
        {
            get { return _entry.To; }
            set
            {
                _entry.To = value;
                RaisePropertyChanged(() => To);
            }
        }

        public TimeSpan OverallDuration
        {
            get { return _overallDuration; }
            set
            {
                _overallDuration = value;
                RaisePropertyChanged(() => OverallDuration);
            }
        }

        public ObservableCollection<CustomerTimeLogEntry> TimerList { get; set; }

        public Timer Timer
        {
            get { return _timer; }
            set
            {
                _timer = value;
                RaisePropertyChanged(() => Timer);
            }
        }

        public IMvxCommand AddNewCustomerTimeLogCommand => new MvxCommand(CreateCustomerTimeLog);

        public IMvxCommand FinishViewCommand => new MvxCommandWithWaitDialog(() =>
        {
            SaveData();
            _doneAction();
            // Runs after the done callback, so the callback still sees this model before it is
            // disposed.
            Dispose();
        }, ViewIsNotClosing);

        public CustomerTimeLogViewModel()
        {
            IWorkContext workContext = UI.Resolve<IWorkContext>();
            // A direct cast of the stored callback; the view must place an Action under ActionDone
            // before this model is built.
            _doneAction = (Action)workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone];

            _entry = new TimeEntry
            {
                From = DateTime.Now,
                To = DateTime.Now
            };

            // First tick after one second, then once per second. The callback runs on a
            // thread-pool thread, so UpdateToValue marshals the assignment to the UI thread.
            Timer = new Timer(UpdateToValue, null, 1000, 1000);

            _activities = workContext.DB.timeDB.LoadZeitEvents(new[] { ZeiterfassungTyp.KundenZeit, ZeiterfassungTyp.BeiKunde, ZeiterfassungTyp.Pause });

            TimerList = new ObservableCollection<CustomerTimeLogEntry>();
            // The screen opens with one empty entry, and the sum starts from that entry's
            // duration.
            CreateCustomerTimeLog();
            RecalculateSum(TimerList);
        }

        private void UpdateToValue(object objectInfo)
        {
            UI.RunOnUiThread(() =>
                {
                    To = DateTime.Now;
                });
        }

        public void StopOtherTimers(ObservableCollection<CustomerTimeLogEntry> timerList, CustomerTimeLogEntry entry)
        {
            // Every entry other than the given one that still has a running timer gets its timer
            // disposed and is marked inactive.
            foreach (CustomerTimeLogEntry otherEntry in timerList
                .Where(item => !item.Equals(entry))
                .Where(item => item.IsTimerActive))
            {
                otherEntry.Timer.Dispose();
                otherEntry.IsTimerActive = false;
            }
        }

        private void CreateCustomerTimeLog()
        {
            CustomerTimeLogEntry item = new CustomerTimeLogEntry(_activities);
            TimerList.Add(item);
            item.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(CustomerTimeLogEntry.TimeDuration))
                    {
                        UI.RunOnUiThread(() =>
                            {
                                RecalculateSum(TimerList);
                            });
                    }
                    else if (args.PropertyName == nameof(CustomerTimeLogEntry.Timer)) //timer started => stop all other timers
                    {
                        var localItem = (CustomerTimeLogEntry)sender;
                        StopOtherTimers(TimerList, localItem);
                    }
                };
        }

        public void RecalculateSum(ObservableCollection<CustomerTimeLogEntry> timerList)
        {
            // Resets to zero and then adds each entry; durations of 10 and 5 minutes give 15
            // minutes. Each assignment raises a change notification.
            OverallDuration = new TimeSpan(0, 0, 0);
            foreach (CustomerTimeLogEntry item in timerList)
            {
                OverallDuration = OverallDuration.Add(item.TimeDuration);
            }
        }

        public void SaveData()
        {
            // Stops the per-second updates to To before the entries are written.
            Timer.Dispose();
            IWorkContext workContext = UI.Resolve<IWorkContext>();

            DateTime from = this.From;
            // Both bounds start at From, and each entry begins where the previous one ended. From
            // 10:00 with durations of 15 and 30 minutes yields 10:00–10:15 and 10:15–10:45.
            DateTime to = this.From;

            TourPosition tourPositions = (TourPosition)workContext.ViewParameters[ViewParameter.TourPosition];
            foreach (CustomerTimeLogEntry item in TimerList)
            {
                to = to.Add(item.TimeDuration);
                // Each row records the selected activity's type and id, plus the tour and position
                // ids of the tour position passed in the view parameters.
                workContext.DB.timeDB.SetCustomerTimeLog(item.SpinnerValue.Typ, item.SpinnerValue.ZeitId, tourPositions.TourId, tourPositions.Id, from, to);
                from = to;
            }
        }
    }
}
