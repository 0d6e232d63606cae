using Android.Views;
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
    }
}
