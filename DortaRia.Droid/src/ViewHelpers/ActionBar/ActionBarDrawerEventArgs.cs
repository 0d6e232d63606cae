/*
 * Carries a drawer view, its slide offset and a new state as event data.
 */
using System;
using Android.Views;

namespace DortaRia.Droid.ViewHelpers.ActionBar
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
    }
}
