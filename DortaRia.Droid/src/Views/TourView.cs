/*
 * Shows the tour's visible positions in a recycler list and hosts the tour's action-bar menu.
 * OnCreateView binds the layout and, given a work context, installs the sliding panel, the
 * optional left-swipe skip button via TourViewRecyclerViewSwipeHelper and the row dividers, then
 * scrolls toward the first open position. The nested helper reads VisibleTourPositions live,
 * blocking swipes on closed or skipped rows and marking which row shows its buttons. The options
 * menu registers quick-print and time-log actions plus a three-dot icon whose popup is adjusted by
 * configureMenu and dispatched by menuItemAction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Dortaria.TextMessage;
using DortaRia.Core;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Droid.Controls;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Droid.Controls.Utils;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using DortaRia.Mobile.Ppcc.Navigation;

namespace DortaRia.Droid.Views
{
    public class TourView : DortaRiaFragment<ITourViewModel>
    {
        public class TourViewRecyclerViewSwipeHelper : RecyclerViewSwipeHelper
        {
            readonly ITourViewModel _vm;

            /// <summary>
            /// Re-read from the view model on each access, so the index checks below use the
            /// current visible list.
            /// </summary>
            ObservableCollection<TourPosition> Items => _vm.VisibleTourPositions;

            public TourViewRecyclerViewSwipeHelper(ITourViewModel vm, List<SwipeMenuItem> menuItems) : base(menuItems)
            {
                _vm = vm;
            }

            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                // Returning 0 disables swipe and drag for the row; out-of-range, closed and
                // skipped (IsJumpOver) positions get it, the rest keep the base flags.
                int position = viewHolder.LayoutPosition;
                if (position < 0 || position >= Items.Count || Items[position].Closed || Items[position].IsJumpOver)
                    return 0;

                return base.GetMovementFlags(recyclerView, viewHolder);
            }

            public override void OnChildDraw(Android.Graphics.Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY,
                int actionState, bool isCurrentlyActive)
            {
                // While swiping with buttons revealed, dX is clamped so the row stays open at least
                // the last drawn button width times the number of buttons on that side.
                if (actionState == ItemTouchHelper.ActionStateSwipe)
                {
                    // Example: ButtonWidth 150 with one left button turns dX 40 into Math.Max(40,
                    // 150) = 150; with two right buttons, -100 becomes Math.Min(-100, -300) =
                    // -300.
                    if (ButtonState != SwipeButtonsStates.Gone)
                    {
                        // Following line limits swipe movement
                        dX = ButtonState == SwipeButtonsStates.LeftVisible ?
                            Math.Max(dX, ButtonWidth * NumOfLeftButtons)
                            : Math.Min(dX, -(ButtonWidth * NumOfRightButtons));

                        // Doing this to not display the AdapterPosition -1 when selecting a different row
                        if (viewHolder.LayoutPosition >= 0 && viewHolder.LayoutPosition < Items.Count)
                            Items[viewHolder.LayoutPosition].IsSwipeMenuVisible = true;

                        base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
                    }
                    else
                    {
                        // With no buttons revealed, each swipe frame installs a SwipeTouchListener
                        // built from this frame's values, replacing the recycler's previous touch
                        // listener; the drawing then happens in the block below, since ButtonState
                        // is Gone.
                        recyclerView.SetOnTouchListener(new SwipeTouchListener(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive, this));
                    }
                }

                // Runs for every action state while buttons are hidden; with buttons visible
                // outside a swipe, no base drawing is requested.
                if (ButtonState == SwipeButtonsStates.Gone)
                {
                    // Doing this to not display the AdapterPosition -1 when selecting a different row
                    if (viewHolder.LayoutPosition >= 0 && viewHolder.LayoutPosition < Items.Count)
                        Items[viewHolder.LayoutPosition].IsSwipeMenuVisible = false;

                    base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
                }

                // This will keep a reference of the current drawn ViewHolder. This will be used to 
                // remove the swipe menu if we are seing more than one at a time (due to holder reusability)
                CurrentItemViewHolder = viewHolder;
            }
        }

        /// <summary>
        /// The show/hide closed-positions entries, captured each time configureMenu runs and
        /// toggled by menuItemAction, which therefore needs configureMenu to have run first.
        /// </summary>
        private IMenuItem _showClosedPositionsMenuItem;
        private IMenuItem _hideClosedPositionsMenuItem;

        #region Controls
        private MvxRecyclerView recyclerView;
        #endregion

        public TourView()
        {
            // Keeps this fragment instance across configuration changes such as rotation;
            // OnCreateView still runs again and rebuilds the view, recycler and swipe setup.
            this.RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState); // Bindings are created in here
            var view = this.BindingInflate(Resource.Layout.TourLayout, null);

            // Without an initialized work context the bare layout is returned and the
            // view-model-dependent setup below is skipped.
            if (!UI.IsWorkContextInitialized())
                return view;

            HasOptionsMenu = true;
            // Uses the default arrow images and the collapsed start state.
            SlidingAnimation.InstallFor(view, Resource.Id.abtn, Resource.Id.testlayout);
            recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.tour_list);
            recyclerView.SetDivider(Resource.Drawable.ListDividerLight);

            List<SwipeMenuItem> menuItems = new List<SwipeMenuItem>();
            // The skip button exists only when the view model allows skipping by swipe, and it
            // sits behind a left swipe.
            if (ViewModel.IsSkipBySwiping)
            {
                SwipeMenuItem skipMenuItem = new SwipeMenuItem
                {
                    Title = TextMsgNg.Menu_skip,
                    BackgroundColor = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.checkred)),
                    SwipeDirection = SwipeDirection.Left
                };
                skipMenuItem.ButtonAction += i =>
                {
                    // The row index is checked against the current visible positions, so stale or
                    // -1 indices skip nothing.
                    if (i > -1 && i < ViewModel.VisibleTourPositions.Count)
                        ViewModel.JumpOverTourPosition(ViewModel.VisibleTourPositions[i]);
                };
                menuItems.Add(skipMenuItem);
            }

            // Runs even with no menu items, so the row dividers are added either way.
            InitSwiping(menuItems, Activity);

            // Scrolling happens only when the first open index isn't 0 and more than one position
            // is visible.
            if (ViewModel.FirstOpenTourPositionIndex != 0 && ViewModel.VisibleTourPositions.Count > 1)
            {
                LinearSmoothScrollerToTop toTopScroller;
                // A positive index is used directly; a negative one means the last row, e.g. -1
                // with 8 visible positions gives 7.
                int indexer = ViewModel.FirstOpenTourPositionIndex > 0 ? ViewModel.FirstOpenTourPositionIndex : ViewModel.VisibleTourPositions.Count - 1;
                if (indexer > 0)
                {
                    toTopScroller = new LinearSmoothScrollerToTop(recyclerView.Context, indexer, false, 1.0);
                }
                else
                {
                    toTopScroller = new LinearSmoothScrollerToTop(recyclerView.Context);
                }

                // The scroll is posted to the UI thread and does nothing if the layout manager
                // isn't a LinearLayoutManager.
                UI.RunOnUiThread(() =>
                {
                    (recyclerView.GetLayoutManager() as LinearLayoutManager)?.StartSmoothScroll(toTopScroller);
                });
            }

            return view;
        }

        private void InitSwiping(List<SwipeMenuItem> items, Activity activity, bool showLastDivider = true)
        {
            TourViewRecyclerViewSwipeHelper itemTouchCallback = null;
            // The swipe helper is created and attached only for a non-empty list; the divider
            // decoration receives it, or null.
            if (items?.Count > 0)
            {
                itemTouchCallback = new TourViewRecyclerViewSwipeHelper(ViewModel, items);
                new ItemTouchHelper(itemTouchCallback).AttachToRecyclerView(recyclerView);
            }
            recyclerView.AddItemDecoration(new RecyclerViewDividerItemDecoration(activity, itemTouchCallback, showLastDivider));
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Reads the view model flags when it is called, not when it is defined.
            Action<IMenu> configureMenu = m =>
            {
                // Time to hide the ones we don't like to see (Google: "Dynamically showing and hiding elements")
                if (!ViewModel.IsTourNavigateVisible)
                {
                    m.FindItem(Resource.Id.tour_menu_navigate).SetVisible(false);
                }
                if (!ViewModel.IsPrintVisible)
                {
                    m.FindItem(Resource.Id.tour_menu_print).SetVisible(false);
                }
                if (!ViewModel.IsTourOptimizeVisible)
                {
                    m.FindItem(Resource.Id.tour_menu_optimize).SetVisible(false);
                }
                if (!ViewModel.IsTrailerSwapVisible)
                {
                    m.FindItem(Resource.Id.tour_menu_trailer).SetVisible(false);
                }

                _showClosedPositionsMenuItem = m.FindItem(Resource.Id.tour_menu_show_closed);
                _hideClosedPositionsMenuItem = m.FindItem(Resource.Id.tour_menu_hide_closed);

                // Only one of the two closed-positions entries stays visible: the one switching to
                // the opposite state.
                if (ViewModel.ClosedPositionsVisible)
                {
                    _showClosedPositionsMenuItem.SetVisible(false);
                }
                else
                {
                    _hideClosedPositionsMenuItem.SetVisible(false);
                }

                // The default "General" argument makes this use the general assessment list.
                ActionBarHelper.ConfigureAssessmentMenu(m, Resource.Id.tour_menu_assessment);
            };

            // Maps the selected item id to a view model call; ids not listed are ignored.
            Action<int> menuItemAction = item =>
            {
                if (item == Resource.Id.tour_menu_print)
                    ViewModel.PrintCommand.Execute();
                else if (item == Resource.Id.tour_menu_navigate)
                    ViewModel.TourNavigateCommand.Execute();
                else if (item == Resource.Id.tour_menu_pause)
                    ViewModel.PauseTourCommand.Execute();
                else if (item == Resource.Id.tour_menu_close)
                    ViewModel.CloseTourCommand.Execute();
                else if (item == Resource.Id.tour_menu_show_closed)
                {
                    // Swaps the visible toggle entry before flipping ClosedPositionsVisible,
                    // keeping the menu opposite to the current state.
                    _showClosedPositionsMenuItem.SetVisible(false);
                    _hideClosedPositionsMenuItem.SetVisible(true);
                    ViewModel.ClosedPositionsVisible = true;
                }
                else if (item == Resource.Id.tour_menu_hide_closed)
                {
                    _showClosedPositionsMenuItem.SetVisible(true);
                    _hideClosedPositionsMenuItem.SetVisible(false);
                    ViewModel.ClosedPositionsVisible = false;
                }
                else if (item == Resource.Id.tour_menu_optimize)
                {
                    ViewModel.TourOptimizeCommand.Execute();
                }
                else if (item == Resource.Id.tour_menu_assessment)
                {
                    ViewModel.AssessmentCommand.Execute();
                }
                else if (item == Resource.Id.tour_menu_trailer)
                {
                    ViewModel.AddTrailer();
                }
            };

            // Quick-print and time-log actions are registered on the action bar before the
            // three-dot icon is inflated.
            ActionBarMenus.RegisterQuickPrintAction(menu, inflater);
            ActionBarMenus.RegisterTimeLogActions(menu, inflater);
            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            var view = menu.GetView();
            // The three-dot icon's view gets a click listener holding the touractivity_actions
            // menu resource, configureMenu and menuItemAction.
            view.SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.touractivity_actions, configureMenu, menuItemAction));
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnResume()
        {
            base.OnResume();
            DeviceServerInfoCheck.PerformCheckAsync(true);
        }
    }
}
