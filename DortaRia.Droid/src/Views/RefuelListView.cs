/*
 * Shows the refuel list as a fragment bound to an IRefuelListViewModel rather than as an activity.
 * The constructor retains the instance across activity recreation. OnCreateView switches the
 * hosting window to AdjustNothing, inflates the bound layout and opts into the options menu. That
 * menu's popup offers a single cancel action. Each resume calls the view model's Init before the
 * base resume.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.Logistics;
using static DortaRia.Core.UI;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Views.Dialogs;
using DortaRia.Droid.Rendering.ListBox;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Themes;
using static Android.Widget.AdapterView;
using DortaRia.Droid.Controls;
using DortaRia.Droid.ListAdapters;
using DortaRia.Common.DB.Enums;
using Android.Views.InputMethods;
using Android.Graphics.Drawables;
using DortaRia.Core.Extensions;
using DortaRia.Droid.InputConverters;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Utils.Images;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Refuel list view.
    /// </summary>
    public class RefuelListView : DortaRiaFragment<IRefuelListViewModel>

    {
        public RefuelListView()
        {
            // Retain the Fragment instance when activities are recreated.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The soft-input mode is set on the hosting activity's window, so it applies to the
            // whole activity, not just this fragment; the keyboard neither resizes nor pans the
            // layout.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustNothing);

            // BindingInflate inflates the layout with MvvmCross bindings against this fragment's
            // view model.
            View view = this.BindingInflate(Resource.Layout.RefuelListLayout, null);
            // Without this flag Android does not call this fragment's OnCreateOptionsMenu, and no
            // cancel icon appears.
            HasOptionsMenu = true;
            return view;
        }
        
        #region menu

        /// <summary>
        /// Sets up the right top command menu.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

            Action<int> menuClickAction = item =>
            {
                if (item == Resource.Id.refuel_cancel)
                {
                    ViewModel.Cancel();
                }
            };

            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.refuellist_actions, null, menuClickAction));
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        public override void OnResume()
        {
            // Init runs on every resume, before base.OnResume, not only the first time the
            // fragment is shown.
            ViewModel.Init();

            base.OnResume();
        }

        #endregion
    }
}
