/*
 * Backs a dialog that either creates a new time log entry or edits an existing one. The
 * constructor picks the mode by whether the shared view parameters contain an entry id to edit.
 * New mode reads activity types, span flag, extra minutes, auto timer and start/end values from
 * those parameters, clamps the start to a minimum taken from the last recorded event, and can run
 * a one-second timer that keeps pushing the end time to the current minute. Edit mode loads the
 * whole log and bounds the edited span by its nearest non-suspend neighbours. Done writes through
 * the time database, Cancel stops the timer and cancels a started break, and Dispose clears every
 * view parameter the dialog reads.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace DortaRia.Core.ViewModels;

using System.Collections.Generic;
using System.Threading;
using System.Timers;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ArtSet;
using DortaRia.Core.External.Events;
using DortaRia.Core.External;
using DortaRia.Core.DB.Events;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Helper;
using static DortaRia.Core.TimeTable.TimeDB;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Common.MobileLogging;

public class TimeLogDialogViewModel : DortaRiaBaseViewModel, ITimeLogDialogViewModel
{
   private bool _fromVisible = true;
   private bool _fromValid = true;
   private bool _toValid = true;
   private AdditionalFields _additionalFields;
   private DefaultEntry _selectedActivity;
   /// <summary>
   /// Set only when a value is invalid, by the Duration getter or the From and To setters, so it
   /// keeps the last message; ShowErrorMessage sends it to the status bar.
   /// </summary>
   private string ErrorMessage;
   private bool _isInEditMode;
   /// <summary>
   /// Earliest allowed start, always a whole minute; only the From setter checks against it, and
   /// SetFrom clamps to it.
   /// </summary>
   private DateTime _minDate;
   /// <summary>
   /// Latest allowed end in edit mode; null means To has no upper bound.
   /// </summary>
   private DateTime? _maxDate;
   private IWorkContext _workContext;
   /// <summary>
   /// Taken from the database settings in the constructor; the Info setter also caps it at 255.
   /// </summary>
   public int MaxInfoTextLength;
   private bool _durationValid;
   /// <summary>
   /// Created only in new mode, so it stays null in edit mode; StopTimer and DisableTimer check for
   /// that.
   /// </summary>
   private System.Timers.Timer _timer;
   private bool _isBreak;
   /// <summary>
   /// When false the entry is a single point in time: setting To also moves From.
   /// </summary>
   private bool _isTimeSpan = true;
   private bool _cancelEnabled = true;
   /// <summary>
   /// Loaded only in edit mode; Delete and UpdateEntry pass it to FillGapsInTimeLogList.
   /// </summary>
   private List<TimeEntry> _allEntries;
   /// <summary>
   /// Id returned by gpsDB.SetPause when a break starts; BreakEnd hands it to timeDB.SetPause
   /// together with the end id.
   /// </summary>
   private int gpsInfoStart;
   /// <summary>
   /// Decides whether TimerOnElapsed re-arms the timer; StopTimer clears it.
   /// </summary>
   private bool _timerActive;
   public List<DefaultEntry> Activities
   {
      get; private set;
   }

   public DefaultEntry SelectedActivity
   {
      get => _selectedActivity;
      // Copies the activity's ZeitId and Typ into Entry and then reloads the additional fields for
      // that pair, so Entry must already exist.
      private set
      {
         _selectedActivity = value;
         Entry.TimeDefId = _selectedActivity.ZeitId;
         Entry.TimeType = _selectedActivity.Typ;
         LoadAdditionalFields();
      }
   }

   public string Info
   {
      get => Entry.Info4;
      set
      {
         // Text longer than the smaller of MaxInfoTextLength and 255 is rejected, e.g. with a
         // limit of 300 a 256-character text is not stored; the change is still raised so the view
         // shows the stored text again.
         if (Math.Min(MaxInfoTextLength, 255) - value.Length >= 0)
         {
            Entry.Info4 = value;
         }
         RaisePropertyChanged(() => Info);
         RaisePropertyChanged(() => InfoChars);
      }
   }

   /// <summary>
   /// Remaining/maximum characters, e.g. "12/40" for 28 characters with a limit of 40; it uses
   /// MaxInfoTextLength without the 255 cap.
   /// </summary>
   public string InfoChars => $"{MaxInfoTextLength - Info.Length}/{MaxInfoTextLength}";

   public TimeSpan Duration
   {
      get
      {
         // Reading this also sets _durationValid and raises TimeFieldsValid; a zero span is valid,
         // a negative one is not, e.g. From 10:30 and To 10:15 gives minus 15 minutes.
         var duration = Entry.To - Entry.From;
         if (duration.TotalSeconds < 0)
         {
            ErrorMessage = Dortaria.TextMessage.TextMsgNg.CreateTimeLog_0Seconds;
            _durationValid = false;
         }
         else
         {
            _durationValid = true;
         }
         RaisePropertyChanged(() => TimeFieldsValid);
         return duration;
      }
   }

   public DateTime From
   {
      get => Entry.From;
      set
      {
         Entry.From = value;

         // A start before _minDate is still stored but flagged invalid; the message is written on
         // the UI thread.
         if (Entry.From < _minDate)
         {
            _fromValid = false;
            UI.RunOnUiThread(() =>
            {
               ErrorMessage = string.Format(Dortaria.TextMessage.TextMsgNg.CreateTimeLog_MinDateTime, _minDate.ToShortTimeString());
            });
         }
         else
         {
            _fromValid = true;
         }
         RaisePropertyChanged(() => From);
         // Raising Duration makes the view read it again, which recomputes _durationValid.
         RaisePropertyChanged(() => Duration);
         RaisePropertyChanged(() => TimeFieldsValid);
      }
   }

   public bool FromVisible
   {
      get => _fromVisible!;
      set
      {
         _fromVisible = value;
         RaisePropertyChanged(() => FromVisible);
      }
   }

   public DateTime To
   {
      get => Entry.To;
      set
      {
         Entry.To = value;

         if (_maxDate.HasValue && Entry.To > _maxDate)
         {
            _toValid = false;
            UI.RunOnUiThread(() =>
            {
               ErrorMessage = string.Format(Dortaria.TextMessage.TextMsgNg.CreateTimeLog_MaxDateTime, _maxDate.Value.ToShortTimeString());
            });
         }
         else
         {
            _toValid = true;
         }
         // For a point event From follows To, so the duration stays zero.
         if (!_isTimeSpan)
         {
            Entry.From = value;
            RaisePropertyChanged(() => From);
         }
         RaisePropertyChanged(() => To);
         RaisePropertyChanged(() => Duration);
         RaisePropertyChanged(() => TimeFieldsValid);
      }
   }

   /// <summary>
   /// _durationValid starts false and only becomes true once the Duration getter has run.
   /// </summary>
   public bool TimeFieldsValid => _durationValid && _fromValid && _toValid;

   public bool AdditionalFieldsValid
   {
      get
      {
         if (_additionalFields != null)
         {
            // An empty field list counts as valid.
            return _additionalFields.Fields.All(f => f.IsValid);
         }

         return true;
      }
   }

   public List<EditableDataField> AdditionalFieldsList => _additionalFields?.Fields;

   public IMvxCommand ShowErrorMessageCommand => new MvxCommand(ShowErrorMessage);

   public void ShowErrorMessage()
   {
      if (ErrorMessage != null)
      {
         _workContext.StatusBar.SetStatusText(ErrorMessage);
      }
   }

   public IMvxCommand DoneCommand => new MvxCommand(Done);

   public IMvxCommand DeleteCommand => new MvxCommand(Delete);

   public TimeEntry Entry
   {
      get; private set;
   }

   public bool IsInEditMode
   {
      get => _isInEditMode;
      set
      {
         _isInEditMode = value;
         RaisePropertyChanged(() => IsInEditMode);
      }
   }

   public bool CancelEnabled
   {
      get => _cancelEnabled;
      set
      {
         _cancelEnabled = value;
         RaisePropertyChanged(() => CancelEnabled);
      }
   }

   public IMvxCommand CancelCommand => new MvxCommand(Cancel);

   public bool SaveEntryOnClose { get; set; }

   /// <summary>
   /// Only the presence of the edit id key chooses the mode; LoadDataEditMode checks its value and
   /// cancels on zero.
   /// </summary>
   public TimeLogDialogViewModel()
   {
      SaveEntryOnClose = true;
      _workContext = UI.Resolve<IWorkContext>();
      MaxInfoTextLength = _workContext.DB.svz.MaxInfoTextLen;
      if (!_workContext.ViewParameters.ContainsKey(ViewParameter.EditTimeLogEntryId))
      {
         IsInEditMode = false;
         LoadDataNewMode();
      }
      else
      {
         IsInEditMode = true;
         LoadDataEditMode();
      }
   }

   private void LoadDataEditMode()
   {
      DisableTimer();

      int editId = 0;
      _workContext.TryGetViewParameter(ViewParameter.EditTimeLogEntryId, ref editId);

      // The view parameter is read twice; this check decides whether to cancel, and loading stops
      // after Cancel.
      if (!_workContext.TryGetViewParameter(ViewParameter.EditTimeLogEntryId, ref editId) || editId == 0)
      {
         Cancel();
         return;
      }

      // Neighbours below are found by position in this list; the edited entry is the same object
      // as its list element, so Delete can remove it.
      _allEntries = _workContext.DB.timeDB.GetAllTimeEntries().allEntries;
      var index = _allEntries.FindIndex(t => t.Id == editId);
      Entry = _allEntries[index];

      DateTime timeFrom;
      if (index == 0)
      {
         // For the first entry the lower bound is its own start with seconds dropped.
         timeFrom = ClearSeconds(Entry.From);
      }
      else
      {
         int i;
         // Suspend entries of type StgSuspend are skipped, so the lower bound is the end of the
         // nearest earlier entry of another type. If every earlier entry is StgSuspend, the
         // entry's own start is used.
         for (i = index - 1; i >= 0 && _allEntries[i].TimeType == ZeiterfassungTyp.StgSuspend; i--)
            ;
         timeFrom = i >= 0 ? _allEntries[i].To : ClearSeconds(Entry.From);
      }
      // The lower bound is rounded up to the next minute, e.g. a previous end of 10:15:30 gives
      // 10:16:00, while 10:15:00 stays; when index is 0 the seconds are already cleared, so no
      // minute is added.
      _minDate = ClearSeconds(timeFrom);
      if (timeFrom.Second > 0)
      {
         _minDate = _minDate.AddMinutes(1);
      }

      if (index == _allEntries.Count - 1)
      {
         _maxDate = null;
      }
      else
      {
         int i;
         // Searches forward the same way; if only StgSuspend entries follow, there is no upper
         // bound.
         for (i = index + 1; i <= _allEntries.Count - 1 && _allEntries[i].TimeType == ZeiterfassungTyp.StgSuspend; i++)
            ;

         // The upper bound is rounded down instead, e.g. a next start of 11:40:50 gives 11:40:00.
         _maxDate = i <= _allEntries.Count - 1 ? ClearSeconds(_allEntries[i].From) : (DateTime?)null;
      }
   }

   private void LoadDataNewMode()
   {
      // Created disabled before loading, because ActivateAutoTimer, called later in this method,
      // sets its interval and enables it.
      _timer = new System.Timers.Timer();
      _timer.Enabled = false;
      _timer.Elapsed += TimerOnElapsed;

      var zeitTyp = _workContext.GetViewParameter<ZeiterfassungTyp[]>(ViewParameter.CreateTimeLogTimeTyp);
      _isTimeSpan = _workContext.GetViewParameter<bool>(ViewParameter.CreateTimeLogTimeSpan);
      var zeitId = -1;
      _workContext.TryGetViewParameter(ViewParameter.CreateTimeLogZeitID, ref zeitId);
      var minutes2Add = 0;
      _workContext.TryGetViewParameter(ViewParameter.CreateTimeLogMinutes2Add, ref minutes2Add);

      // Sets Entry, _minDate, the default start and end, the activities and the selected activity.
      LoadDataNewMode(zeitTyp, zeitId, _isTimeSpan, minutes2Add);

      var activeDate = FvRegistry.Resolve<ActiveDataInfo>().WorkingDate;
      var autoTimerActive = false;
      // The auto timer parameter is honoured only when the working date is today.
      if (activeDate.Date == DateTime.Now.Date)
      {
         _workContext.TryGetViewParameter(ViewParameter.CreateTimeLogActivateAutoTimer, ref autoTimerActive);
      }

      if (autoTimerActive)
      {
         // The timer start replaces activeDate only if that parameter is present; otherwise the
         // working date is used.
         _workContext.TryGetViewParameter(ViewParameter.CreateTimeLogActivateAutoTimerDateTime, ref activeDate);
         ActivateAutoTimer(activeDate);
      }

      // Explicit start and end values override the defaults, still clamped by SetFrom and SetTo.
      DateTime fromParam = default;
      if (_workContext.TryGetViewParameter(ViewParameter.CreateTimeLogFrom, ref fromParam))
      {
         SetFrom(fromParam);
      }

      DateTime toParam = default;
      if (_workContext.TryGetViewParameter(ViewParameter.CreateTimeLogTo, ref toParam))
      {
         SetTo(toParam);
      }
   }

   public void LoadDataNewMode(ZeiterfassungTyp[] tTyp, int zeitID, bool zeitBereich, int minutes2add)
   {
      // Only a request for exactly one type, Suspend, starts a break when the dialog opens;
      // choosing a Suspend activity otherwise starts the break in SaveNewEntry.
      if (tTyp.Count() == 1 && tTyp[0] == ZeiterfassungTyp.Suspend)
      {
         _isBreak = true;
         BreakStart();
      }

      Entry = new TimeEntry();
      // Fallback lower bound of one day ago, replaced by the last event time rounded up to a whole
      // minute when one exists.
      _minDate = ClearSeconds(DateTime.Now.AddDays(-1));

      ZeiterfassungTyp timeTyp = default;
      if (_workContext.DB.timeDB.GetLastEventData(out var lastTimeTouch, out timeTyp))
      {
         _minDate = new DateTime(lastTimeTouch.Year, lastTimeTouch.Month, lastTimeTouch.Day, lastTimeTouch.Hour, lastTimeTouch.Minute, 0);
         if (lastTimeTouch.Second > 0)
         {
            _minDate = _minDate.AddMinutes(1);
         }
      }
      else
      {
         Log.Error("Not a single time log entry can be found within the current session.");
      }

      var workingDate = FvRegistry.Resolve<ActiveDataInfo>().WorkingDate;
      // Drops the seconds, e.g. 09:12:45 becomes 09:12:00.
      var changedWorkingDate = workingDate.AddSeconds(-1 * workingDate.Second);
      // For a working date before today the entry starts at _minDate; otherwise at the working
      // date.
      var fromInner = changedWorkingDate.Date < DateTime.Now.Date ? _minDate : changedWorkingDate;

      SetFrom(fromInner);

      if (zeitBereich)
      {
         // E.g. minutes2add 30 and a start of 09:12 give an end of 09:42.
         SetTo(fromInner.AddMinutes(Convert.ToDouble(minutes2add)));
      }
      else
      {
         SetTo(fromInner);
      }

      if (!zeitBereich)
      {
         FromVisible = false;
      }

      Activities = _workContext.DB.timeDB.LoadZeitEvents(tTyp, zeitID);
      // The default definition id of the first requested type picks the preselected activity;
      // without a match the first activity is used.
      var defaultZeitID = _workContext.DB.timeDB.GetDefaultZeitID(tTyp[0]);

      if (Activities.Count <= 0)
      {
         Log.ConfigError("There are no definitions for TimeLogs - why?");
         // Returning here leaves SelectedActivity unset and loads no additional fields.
         return;
      }

      var selectedActivity = Activities.FirstOrDefault(a => a.Typ == tTyp[0] && defaultZeitID == a.ZeitId);

      if (selectedActivity == null)
      {
         selectedActivity = Activities.First();
      }

      SelectedActivity = selectedActivity;
   }

   /// <summary>
   /// Removes every parameter this dialog reads, so the next dialog does not inherit them; Done and
   /// Cancel call it directly.
   /// </summary>
   public override void Dispose()
   {
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogTimeTyp);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogTimeSpan);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogZeitID);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogMinutes2Add);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogActivateAutoTimer);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogActivateAutoTimerDateTime);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogFrom);
      _workContext.ViewParameters.Remove(ViewParameter.CreateTimeLogTo);
      _workContext.ViewParameters.Remove(ViewParameter.EditTimeLogEntryId);
      base.Dispose();
   }

   private void Done()
   {
      // Additional fields are saved even when SaveEntryOnClose is false.
      _additionalFields?.Save();

      if (SaveEntryOnClose)
      {
         if (IsInEditMode)
         {
            UpdateEntry();
         }
         else
         {
            SaveNewEntry();
         }
      }

      Dispose();
   }

   private void SaveNewEntry()
   {
      StopTimer();

      // A Suspend activity chosen in a dialog not opened as a break starts the break at
      // Entry.From, and BreakEnd closes it straight away.
      if (!_isBreak && Entry.TimeType == ZeiterfassungTyp.Suspend)
      {
         _isBreak = true;
         BreakStart(Entry.From);
      }

      // Breaks go through BreakEnd, refuelling through SetEigenbetankung, and every other type
      // through SetEvent.
      if (_isBreak)
      {
         BreakEnd();
      }
      else if (Entry.TimeType == ZeiterfassungTyp.Refuel)
      {
         _workContext.DB.timeDB.SetEigenbetankung(Entry);
      }
      else
      {
         _workContext.DB.timeDB.SetEvent(Entry);
      }
   }

   private void UpdateEntry()
   {
      _workContext.DB.timeDB.UpdateTimeLogEntry(Entry);
      // The list loaded at open time is passed so gaps around the changed entry are filled.
      _workContext.DB.timeDB.FillGapsInTimeLogList(_allEntries);
   }

   public void Cancel()
   {
      StopTimer();

      if (_isBreak)
      {
         BreakCancel();
      }

      // With Entry cleared, a later BreakEnd records no time entry.
      Entry = null;
      Dispose();
   }

   private void Delete()
   {
      _workContext.DB.timeDB.DeleteTimeLogEntry(Entry.Id, Entry.TimeType);
      // Removed from the local list first, so the gap filling runs without the deleted entry.
      _allEntries.Remove(Entry);
      _workContext.DB.timeDB.FillGapsInTimeLogList(_allEntries);
   }

   private void SetFrom(DateTime from)
   {
      // A start equal to or before _minDate becomes _minDate.
      if (from > _minDate)
      {
         From = from;
      }
      else
      {
         From = _minDate;
      }
   }

   private void SetTo(DateTime to)
   {
      if (to < From)
      {
         To = From;
      }
      else
      {
         To = to;
      }
   }

   private DateTime ClearSeconds(DateTime time)
   {
      // Only whole seconds are removed, e.g. 10:15:42.300 becomes 10:15:00.300; milliseconds stay.
      return (time.AddSeconds(-time.Second));
   }

   private void BreakStart(DateTime? timeStamp = null)
   {
      if (!_isBreak)
      {
         return;
      }

      var kmStand = _workContext.DB.gpsDB.GetKMStand();
      // A missing tour manager records tour 0 here, as in BreakCancel and BreakEnd.
      var tourId = _workContext.TM?.TourID ?? 0;
      // The returned id is kept for BreakEnd.
      gpsInfoStart = _workContext.DB.gpsDB.SetPause(BreakState.Started, tourId, kmStand, timeStamp);
      FvRegistry.Resolve<FVEvents>().PauseStart(gpsInfoStart, tourId, kmStand);
   }

   private void BreakCancel()
   {
      if (!_isBreak)
      {
         return;
      }

      var kmStand = _workContext.DB.gpsDB.GetKMStand();
      var tourId = 0;
      tourId = _workContext.TM?.TourID ?? 0;

      // Overwrites gpsInfoStart with the id of the cancel record.
      gpsInfoStart = _workContext.DB.gpsDB.SetPause(BreakState.Canceled, tourId, kmStand, null);
      FvRegistry.Resolve<FVEvents>().PauseCancel(gpsInfoStart, tourId, kmStand);
   }

   private void BreakEnd()
   {
      if (!_isBreak)
      {
         return;
      }

      var tourId = 0;
      tourId = _workContext.TM?.TourID ?? 0;

      var kmStand = _workContext.DB.gpsDB.GetKMStand();
      var gpsInfoEnde = _workContext.DB.gpsDB.SetPause(BreakState.Ended, tourId, kmStand, null);

      var timeId = 0;
      int? timeDefId = null;
      DateTime? from = null;
      DateTime? to = null;

      // After Cancel Entry is null, so the event is raised with time id 0 and null definition and
      // times.
      if (Entry != null)
      {
         timeDefId = Entry.TimeDefId;
         from = Entry.From;
         to = Entry.To;
         timeId = _workContext.DB.timeDB.SetPause(Entry, gpsInfoStart, gpsInfoEnde);
      }

      FvRegistry.Resolve<FVEvents>().PauseEnde(gpsInfoEnde, timeId, timeDefId, tourId, from, to, kmStand);
   }

   private void LoadAdditionalFields()
   {
      var additionalFields = _workContext.DB.AdditionalFields.GetDefaultAdditionalFieldsTimeLog((int)Entry.TimeType, Entry.TimeDefId);
      if (additionalFields != null && additionalFields.Count > 0)
      {
         // The callback raises AdditionalFieldsValid so the view can update when the fields change
         // validity.
         _additionalFields = new AdditionalFields(additionalFields.CurrentFields(), additionalFields)
         {
            NotifyAllFieldsValid = () => { RaisePropertyChanged(() => AdditionalFieldsValid); },
         };
         Entry.AdditionalFields = additionalFields;
      }
      else
      {
         _additionalFields = null;
      }

      RaisePropertyChanged(() => AdditionalFieldsList);
   }

   public void ActivateAutoTimer(DateTime startDate)
   {
      _timerActive = true;
      var ts = FvRegistry.Resolve<ActiveDataInfo>().WorkingDate.Subtract(startDate);
      // Only a start more than 5 seconds before the working date moves From to that start's
      // minute; otherwise From stays.
      if (ts.TotalSeconds > 5)
      {
         From = ClearSeconds(startDate);
      }

      // To is brought forward at once and then once per second.
      SetToTimer();
      _timer.Interval = 1000;
      _timer.Enabled = true;
   }

   private void SetToTimer()
   {
      var now = ClearSeconds(DateTime.Now);
      // To only moves forward: an end already later than now stays.
      if (To < now)
      {
         To = now;
      }
   }

   /// <summary>
   /// Runs on a thread-pool thread; the timer is paused during the update and re-armed only while
   /// _timerActive is set, so a StopTimer in between stops it.
   /// </summary>
   private void TimerOnElapsed(object? sender, ElapsedEventArgs elapsedEventArgs)
   {
      _timer.Enabled = false;
      SetToTimer();
      _timer.Enabled = _timerActive;
   }

   public void DisableTimer()
   {
      if (_timer != null!)
      {
         StopTimer();
      }
   }

   private void StopTimer()
   {
      if (_timer != null!)
      {
         _timerActive = false;
         _timer.Enabled = false;
      }
   }
}
