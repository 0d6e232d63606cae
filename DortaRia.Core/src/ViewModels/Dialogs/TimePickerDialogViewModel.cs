/*
 * Edits only the time of day of a given date: SetTime splits it into a stored date and EditTime.
 * Result joins the stored date with EditTime's hours, minutes and seconds, so milliseconds are
 * dropped, for example 14:30:15.250 comes back as 14:30:15.
 */
using System;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

public class TimePickerDialogViewModel : DortaRiaBaseViewModel, ITimePickerDialogViewModel
{
    private DateTime StartTime { get; set; }

    private TimeSpan _editTime;
     public TimeSpan EditTime
     {
         get => _editTime;
         set
         {
             _editTime = value;
             RaisePropertyChanged(nameof(EditTime));
         }
     }

    public DateTime Result 
    { 
        get
        { 
            // Days in EditTime are ignored, so a span of 25 hours yields 01:00 on the stored date.
            return new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, EditTime.Hours, EditTime.Minutes, EditTime.Seconds);
        }
        
    }

    public void SetTime(DateTime date)
    {
        StartTime = date;
        EditTime = new TimeSpan(date.Hour,date.Minute,date.Second);
    }
}
