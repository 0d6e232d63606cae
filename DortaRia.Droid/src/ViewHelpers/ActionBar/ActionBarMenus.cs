using Android.Views;
using Android.Widget;
using DortaRia.Common.DB.Enums;
using static DortaRia.Core.TimeTable.TimeDB;
using DortaRia.Core.Utils.Helper;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.ViewHelpers.ActionBar
{
    public static class ActionBarMenus
    {
        public static void RegisterQuickPrintAction(IMenu menu, MenuInflater inflater)
        {
            // Inflates nothing when tour quick print is hidden, so the menu gets no print item.
            if (!ActionBarHelper.IsTourQuickPrintVisible())
                return;

            inflater.Inflate(Resource.Menu.quickprint_top, menu);
            // The click goes on the action view, not the menu item, so the item's ActionView must
            // be set in the layout or this throws.
            menu.FindItem(Resource.Id.action_quickprint).ActionView.SetOnClickListener(new SimpleOnClickListener(Core.UI.ShowTourQuickPrintDialog));
        }

        /// <summary>
        /// Adds the time log icon, whose menu starts a break or opens the driver's time log. Only
        /// with time management is there a time log, so otherwise the menu gets no item.
        /// </summary>
        public static void RegisterTimeLogActions(IMenu menu, MenuInflater inflater)
        {
            if (!Core.UI.IsWorkContextInitialized(out var wc) || !wc.DB.svz.UsingTimeManagement)
                return;

            inflater.Inflate(Resource.Menu.timelog_top, menu);
            var button = (ImageButton)menu.FindItem(Resource.Id.action_timelog).ActionView;
            button.SetImageResource(Resource.Drawable.AbTimeLogIconsPadding);
            button.SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.timelog_actions, null, item =>
            {
                // The break dialog waits until the break is saved, so it runs off the UI thread.
                if (item == Resource.Id.timelog_menu_break)
                    System.Threading.Tasks.Task.Run(Core.UI.ShowCreateTimeLogBreak);
                else if (item == Resource.Id.timelog_menu_list)
                    Core.UI.ShowViewModel<Core.ViewContracts.ITimeLogListViewModel>();
            }));
        }
    }
}
