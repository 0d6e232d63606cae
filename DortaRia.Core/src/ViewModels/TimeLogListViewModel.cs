/*
 * Shows the working date's whole time log with its summed duration and reloads it from the time
 * database after an entry is added or when an entry's own callback asks. Landscape mode is pushed
 * to each loaded entry, both when it changes and on every reload.
 */
using MvvmCross.ViewModels;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels;

public class TimeLogListViewModel : DortaRiaBaseViewModel, ITimeLogListViewModel
{

   private IWorkContext _workContext;
   private bool _isLandscapeMode;

   public List<TimeEntry> Entries { get; private set; }

   public TimeSpan Duration { get; private set; }

   public DateTime Date { get; private set; }

   public TimeLogListViewModel()
   {
      UI.IsWorkContextInitialized(out _workContext);
   }

   public bool IsLandscapeMode
   {
      get => _isLandscapeMode;
      set
      {
         _isLandscapeMode = value;
         Entries?.ForEach(e => e.IsLandscapeMode = _isLandscapeMode);
         RaisePropertyChanged(() => IsLandscapeMode);
      }
   }

   /// <summary>
   /// Whether entries can be edited comes from the database settings.
   /// </summary>
   public bool ShowEditable => _workContext.DB.svz.EditTimeLog;

   /// <summary>The time log dialog saves the new work time span; the list is loaded again unless it was cancelled.</summary>
   public MvvmCross.Commands.IMvxCommand AddCommand => new MvvmCross.Commands.MvxCommand(() =>
   {
      if (UI.ShowCreateTimeLogWork() is { } entry)
      {
         _workContext.DB.timeDB.SetEvent(entry);
         UI.RunOnUiThread(LoadData);
      }
   });

   public void LoadData()
   {
      var timeLog = _workContext.DB.timeDB.GetAllTimeEntries();
      Entries = timeLog.allEntries;
      foreach (var entrie in Entries)
      {
         // Each entry gets a callback that reloads the whole list on the UI thread.
         entrie.SetPropertiesForGui(ShowEditable, () => UI.RunOnUiThread(LoadData));
         entrie.IsLandscapeMode = IsLandscapeMode;
      }

      Duration = timeLog.sumTime;
      Date = FvRegistry.Resolve<ActiveDataInfo>().WorkingDate;

      // Entries, Duration and Date are all replaced, so every property is raised.
      RaiseAllPropertiesChanged();
   }
}
