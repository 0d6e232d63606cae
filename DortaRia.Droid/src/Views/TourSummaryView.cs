/*
 * Shows the tour summary list with a sliding animation and a light divider. The view model is
 * cancelled when the Up button is pressed.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using AndroidX.AppCompat.App;
using Android.Runtime;
using Android.OS;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Core.ViewContracts.Journal;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using MvvmCross.DroidX.RecyclerView;
using DortaRia.Mobile.Ppcc.Droid;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "Trip Summary", Theme = "@style/DortaRiaTheme")]
    public class TourSummaryView : DortaRiaActivity<ITourSummaryViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(Resource.Layout.TourSummaryLayout);

            // Installed on the activity itself, using the same button and layout ids as the tour
            // list.
            SlidingAnimation.InstallFor(this, Resource.Id.abtn, Resource.Id.testlayout);

            RecyclerViewExtensions.SetDivider(FindViewById<MvxRecyclerView>(Resource.Id.tour_list), Resource.Drawable.ListDividerLight);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_tour_summary);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every item returns true, and only Up triggers Cancel. The back key keeps its default
            // handling, which does not call Cancel.
            base.OnOptionsItemSelected(item);
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }
            return true;
        }
    }

}
