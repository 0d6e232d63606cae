using Android.Views;
using DortaRia.Droid.Controls.Toolbars;

namespace DortaRia.Droid.Utils
{
    public static class OptionsMenuHelper
    {
        /// <summary>
        /// Returns the action view of the action_dot item; throws if the menu lacks that item.
        /// </summary>
        public static View GetView(this IMenu menu)
        {
            return menu.FindItem(Resource.Id.action_dot).ActionView;
        }
    }
}
