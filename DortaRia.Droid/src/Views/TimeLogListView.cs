/*
 * Lists time log entries. On creation it stores in the view model whether the screen is in
 * landscape. It also attaches a gesture listener to the list, so tapping a row toggles that
 * entry's expansion. Data is reloaded on each resume once the activity is initialized. The plus
 * icon in the action bar runs the view model's add command on a background task.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using JaldeRo.DortaRia.Model.Scheme.EntityAndRelationObject;
using DortaRia.Common.AttributeTypes;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels.Journal;
using DortaRia.Droid.Controls.IxrorioMvxListView;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using System;
using DortaRia.Core.Presenter;
using DortaRia.Domain.Scheme.Logic.Production;
using DortaRia.Mobile.Ppcc.Droid;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "TimeLogListView"
    ,
        Icon = "@drawable/AbTimeLogIconsPadding"
    )]
    public class TimeLogListView : DortaRiaActivity<ITimeLogListViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.TimeLogListLayout);
            // Checked at creation only. The activity declares no handled configuration changes, so
            // a rotation recreates it and this runs again.
            CheckOrientation(Resources.Configuration.Orientation);

            IxrorioMvxListViewHeaderFooter listView = FindViewById<IxrorioMvxListViewHeaderFooter>(Resource.Id.timelog_list);

            ListSwipeGestureListener listner = new ListSwipeGestureListener(listView);
            listner.OnTap += delegate (int i)
            {
                Window.DecorView.RootView.PlaySoundEffect(SoundEffects.Click);
                // Only positions inside Entries are used. -1 and out-of-range positions just play
                // the click sound.
                if (i > -1 && i < ViewModel.Entries.Count)
                {
                    ViewModel.Entries[i].ToggleExpandCommand.Execute();
                }
            };

            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_timelog);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);

            SupportActionBar.NavigationMode = AndroidX.AppCompat.App.ActionBar.NavigationModeStandard;
            Window.SetSoftInputMode(SoftInput.AdjustResize);
        }


        /// <summary>
        /// Runs on every resume after initialization, so the list is reloaded whenever the activity
        /// returns to the foreground.
        /// </summary>
        protected override void OnResumeWhenInitialized()
        {
            ViewModel.LoadData();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.listplusicon_top, menu);
            // The listener gets no menu id, only the second delegate. That delegate runs
            // AddCommand through Task.Run, on a thread-pool thread rather than the UI thread.
            menu.FindItem(Resource.Id.action_plus).ActionView.SetOnClickListener(
                new TopMenuIconClickListener(null, delegate (IMenu m)
                {
                    Task.Run(delegate
                    {
                        ViewModel.AddCommand.Execute();
                    });
                }, null));



            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            // Up disposes the view model instead of calling Cancel. Every item returns true.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Dispose();
            }
            return true;
        }



        private void CheckOrientation(Android.Content.Res.Orientation orientation)
        {
            ViewModel.IsLandscapeMode = orientation == Android.Content.Res.Orientation.Landscape;
        }
    }

}
