/*
 * Shows the tour list in a retained fragment. OnCreateView inflates the bound layout, installs a
 * sliding animation, and attaches a swipe and tap listener: a left swipe closes that tour, and a
 * tap opens its details. The overflow menu uses view model flags to hide print and trailer items
 * and keeps only one of the show or hide closed-tours items visible. It handles print, assessment,
 * trailer and closed-tour toggling. Time log actions are registered into the same menu. Each
 * resume starts the device and server check.
 */
using System;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.Resources;
using DortaRia.Core.Services;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Journal;
using DortaRia.Core.ViewModels.Journal;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using DortaRia.Mobile.Ppcc.Droid;
using DortaRia.Mobile.Ppcc.Navigation;

namespace DortaRia.Droid.Views
{
    public class TourListView : DortaRiaFragment<ITourListViewModel>
    {
        public TourListView()
        {
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Android.Views.View view = null;
            // Any exception during setup is caught with no handling. The view assigned so far is
            // returned, which is null if inflation itself threw.
            try
            {
                view = this.BindingInflate(Resource.Layout.TourListLayout);
                HasOptionsMenu = true;

                SlidingAnimation.InstallFor(view, Resource.Id.abtn, Resource.Id.testlayout);

                IxrorioMvxRecyclerViewHeaderFooter listView = view.FindViewById<IxrorioMvxRecyclerViewHeaderFooter>(Resource.Id.tourlist_list);
                listView.SetDivider(Resource.Drawable.ListDividerLight);

                _gestureListener = new ListSwipeGestureListener(listView);
                _gestureListener.OnSwipe += delegate (int i, SwipeDirection direction)
                {
                    // Only left swipes at positions inside TourList act. Other directions and
                    // positions are ignored.
                    if (direction == SwipeDirection.Left && i > -1 && i < ViewModel.TourList.Count)
                    {
                        // Closing may ask the driver first (open stops) and wait for the answer,
                        // so it runs off the UI thread.
                        var tour = ViewModel.TourList[i];
                        System.Threading.Tasks.Task.Run(() => ViewModel.CloseTour(tour));
                    }
                };
                // A tap always plays the click sound, but opens details only for a position inside
                // TourList.
                _gestureListener.OnTap += delegate (int i)
                {
                    view.PlaySoundEffect(SoundEffects.Click);
                    if (i > -1 && i < ViewModel.TourList.Count)
                    {
                        ViewModel.TourList[i].ShowDetailsCommand.Execute();
                    }
                };
            }
            catch (Exception)
            {
            }
            return view;
        }

        /// <summary>
        /// Captured while the overflow menu is built, so menuActions can swap their visibility
        /// directly. Exactly one of the two is visible at a time.
        /// </summary>
        private IMenuItem _showClosedToursMenuItem;
        private IMenuItem _hideClosedToursMenuItem;
        /// <summary>
        /// Replaced each time OnCreateView runs, so it refers to the listener on the current list
        /// view.
        /// </summary>
        private ListSwipeGestureListener _gestureListener;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

            // Applied when the overflow menu is built. Print and trailer items are hidden by the
            // view model flags, and ClosedToursVisible decides which closed-tours item remains.
            Action<IMenu> updateMenu = delegate (IMenu m)
            {
                if (!ViewModel.IsPrintVisible)
                    m.FindItem(Resource.Id.tourlist_menu_print).SetVisible(false);

                if (!ViewModel.IsTrailerSwapVisible)
                    m.FindItem(Resource.Id.tourlist_menu_trailer).SetVisible(false);

                _showClosedToursMenuItem = m.FindItem(Resource.Id.tourlist_menu_show_closed);
                _hideClosedToursMenuItem = m.FindItem(Resource.Id.tourlist_menu_hide_closed);

                if (ViewModel.ClosedToursVisible)
                    _showClosedToursMenuItem.SetVisible(false);
                else
                    _hideClosedToursMenuItem.SetVisible(false);

                ActionBarHelper.ConfigureAssessmentMenu(m, Resource.Id.tourlist_menu_assessment, "General");
            };

            Action<int> menuActions = delegate (int item)
            {
                if (item == Resource.Id.tourlist_menu_print)
                {
                    ViewModel.PrintCommand.Execute();
                    return;
                }

                // Swapping the items here keeps the menu in step with ClosedToursVisible without
                // rebuilding it.
                if (item == Resource.Id.tourlist_menu_show_closed)
                {
                    _showClosedToursMenuItem.SetVisible(false);
                    _hideClosedToursMenuItem.SetVisible(true);
                    ViewModel.ClosedToursVisible = true;
                    return;
                }

                if (item == Resource.Id.tourlist_menu_hide_closed)
                {
                    _showClosedToursMenuItem.SetVisible(true);
                    _hideClosedToursMenuItem.SetVisible(false);
                    ViewModel.ClosedToursVisible = false;
                    return;
                }

                if (item == Resource.Id.tourlist_menu_assessment)
                {
                    ViewModel.AssessmentCommand.Execute();
                    return;
                }

                if (item == Resource.Id.tourlist_menu_trailer)
                {
                    ViewModel.AddTrailer();
                    return;
                }

            };

            // Time log actions go into the same menu before the three-dots icon is inflated.
            DortaRia.Droid.ViewHelpers.ActionBar.ActionBarMenus.RegisterTimeLogActions(menu, inflater);

            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(
                new TopMenuIconClickListener(Resource.Menu.tourlistactivity_actions, updateMenu, menuActions));

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, and the returned task is not awaited, so resuming does not
            // wait for the check.
            DeviceServerInfoCheck.PerformCheckAsync(true);
        }
    }
}
