/*
 * Drawer toggle that raises a C# event for each drawer callback before the base handling runs.
 * When the drawer indicator is disabled, it lets the Home item open or close the start drawer
 * while respecting lock modes. The file also holds two click listeners: one wraps an Action, and
 * the other inflates a popup menu from a resource id, lets a callback adjust the menu, and reports
 * the clicked item id.
 */
using Android.Content.Res;
using Android.Database;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using System;
using static Android.Views.View;
using Java.Interop;
using Java.Lang;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Binding;
using Android.OS;

namespace DortaRia.Droid.ViewHelpers.ActionBar
{
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private readonly DrawerLayout _drawerLayout;

        public MyActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) : base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
        }

        /// <summary>
        /// Each event fires before the matching base method. Slide events carry SlideOffset, and
        /// state events carry only NewState.
        /// </summary>
        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        public override void OnDrawerClosed(View drawerView)
        {
            if(DrawerClosed != null)
            {
                DrawerClosed(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });
            }

            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if(DrawerOpened != null)
            {
                DrawerOpened(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });
            }

            base.OnDrawerOpened(drawerView);
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            if(DrawerSlide != null)
            {
                DrawerSlide(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView, SlideOffset = slideOffset });
            }

            base.OnDrawerSlide(drawerView, slideOffset);
        }

        public override void OnDrawerStateChanged(int newState)
        {
            if(DrawerStateChanged != null)
            {
                DrawerStateChanged(this, new ActionBarDrawerEventArgs() { NewState = newState });
            }

            base.OnDrawerStateChanged(newState);
        }

        /// <summary>
        /// When the base does not consume the item and the indicator is off, Home still toggles the
        /// drawer here; any other unconsumed item returns false.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (base.OnOptionsItemSelected(item))
                return true;
            if (item != null && item.ItemId == Android.Resource.Id.Home && !DrawerIndicatorEnabled)
            {
                Toggle();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Examples: a visible, unlocked drawer closes; a visible drawer locked open falls to the
        /// second branch and OpenDrawer is called on it again; a hidden drawer locked closed stays
        /// closed.
        /// </summary>
        private void Toggle()
        {
            int drawerLockMode = _drawerLayout.GetDrawerLockMode((int)GravityFlags.Start);
            if (_drawerLayout.IsDrawerVisible((int)GravityFlags.Start) && (drawerLockMode != DrawerLayout.LockModeLockedOpen))
                _drawerLayout.CloseDrawer((int)GravityFlags.Start);
            else if (drawerLockMode != DrawerLayout.LockModeLockedClosed)
                _drawerLayout.OpenDrawer((int)GravityFlags.Start);
        }
    }
    /// <summary>
    /// A null action is ignored on click.
    /// </summary>
    public class SimpleOnClickListener:Java.Lang.Object, Android.Views.View.IOnClickListener
    {
        private Action _action;
        public SimpleOnClickListener(Action action)
        {
            _action = action;
        }

        public void OnClick(View v)
        {
            _action?.Invoke();
        }
    }


    public class TopMenuIconClickListener : Java.Lang.Object, Android.Views.View.IOnClickListener
    {
        /// <summary>
        /// With no menu id, no popup is created, but the after-inflate callback still runs with a
        /// null menu.
        /// </summary>
        private readonly int? _menuResId;
        private readonly  Action<IMenu> _afterInflate;
        private readonly Action<int> _menuItemClicked;

        public TopMenuIconClickListener(int? menuId, Action<IMenu> actionAfterInflate,  Action<int> actionAfterItemClicked = null)
        {
            _menuResId = menuId;
            _afterInflate = actionAfterInflate;
            _menuItemClicked = actionAfterItemClicked;
        }
        public void OnClick(View view)
        {
            PopupMenu popupMenu = null;
            if (_menuResId.HasValue)
            {
                popupMenu = new PopupMenu(view.Context, view);
                popupMenu.MenuInflater.Inflate(_menuResId.Value, popupMenu.Menu);
            }

            // The callback runs before SetOnMenuItemClickListener and Show, so it can hide or
            // change items first.
            _afterInflate?.Invoke(popupMenu?.Menu);

            if (popupMenu == null)
            {
                return;
            }

            popupMenu.SetOnMenuItemClickListener(new MenuItemClickListener(_menuItemClicked));

            popupMenu.Show();
        }

        /// <summary>
        /// Returns true for every item, marking the click as handled even when no callback was
        /// given.
        /// </summary>
        private class MenuItemClickListener : Java.Lang.Object, Android.Widget.PopupMenu.IOnMenuItemClickListener
        {
            private readonly Action<int> _action;

            public MenuItemClickListener(Action<int> toBePerformed)
            {
                _action = toBePerformed;
            }


            public bool OnMenuItemClick(IMenuItem item)
            {
                _action?.Invoke(item.ItemId);

                return true;
            }
        }
    }

}
