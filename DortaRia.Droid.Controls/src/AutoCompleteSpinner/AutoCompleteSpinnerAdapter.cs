/*
 * A filtering adapter that calls the ItemsSourceChanged callback after each NotifyDataSetChanged,
 * so the owning view can react once the base has refreshed its list.
 */
using System;
using Android.Content;
using MvvmCross.Platforms.Android.Binding.Views;

namespace DortaRia.Droid.Controls.AutoCompleteSpinner {
    public class AutoCompleteSpinnerAdapter : MvxFilteringAdapter {
        public AutoCompleteSpinnerAdapter (Context context) : base(context) { }

        public Action ItemsSourceChanged { get; set; }

        public override void NotifyDataSetChanged () {
            base.NotifyDataSetChanged();
            ItemsSourceChanged?.Invoke();
        }
    }
}
