/*
 * Backs a date picker that changes only the calendar date of a given moment. SetDate records the
 * starting value and seeds EditDate; Result then combines EditDate's year, month and day with
 * StartDate's hour, minute and second.
 */
using System;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class DatePickerDialogViewModel : DortaRiaBaseViewModel, IDatePickerDialogViewModel
    {
        #region Properties
        
        
        private DateTime StartDate { get; set; }
        private DateTime _editDate;
        public DateTime EditDate
        {
            get => _editDate;
            set
            {
                _editDate = value;
                RaisePropertyChanged(() => EditDate);
            }
        }

        public DateTime Result
        {
            get 
            {
                // If StartDate is at 14:30:15 and EditDate is another day at midnight, Result is
                // that other day at 14:30:15. Without a SetDate call, StartDate keeps DateTime's
                // default, so the time part is midnight.
                return new DateTime(
                    EditDate.Year,
                    EditDate.Month,
                    EditDate.Day,
                    StartDate.Hour,
                    StartDate.Minute,
                    StartDate.Second);
            }
        }

        #endregion

        #region Functions
        public void SetDate(DateTime date)
        {
            StartDate = date;
            EditDate = date;
        }

        #endregion
    }
}
