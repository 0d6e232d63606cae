/*
 * Shows the compartments tab of the order product detail by filling a CompartmentInfoView from the
 * view model's compartment adjustments and selected compartment. When the view model allows
 * multiple selection and a nonzero line flush threshold is set, an action bar button runs a line
 * flush: the keyboard is closed, the view model flushes, and if it reports a change, the new
 * selection is pushed back into the control.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    public class OrderProductDetailCompartmentsView : DortaRiaTabFragment<IOrderProductDetailCompartmentsViewModel>
    {
        private CompartmentInfoView _civ;

        public OrderProductDetailCompartmentsView()
        {
            // The fragment instance survives configuration changes, and widget state is not saved,
            // so the control is refilled from the view model each time CreateTabView runs.
            RetainInstance = true;
            SaveViewStateEnabled = false;
        }

        protected override View CreateTabView()
        {
            var view = this.BindingInflate(SupportResource.Layout.OrderProductDetailCompartmentsLayout, null);
            // Needed so that OnCreateOptionsMenu is called for this fragment.
            HasOptionsMenu = true;

            _civ = view.FindViewById<CompartmentInfoView>(SupportResource.Id.compartmentinfotestid);
            // If the layout has no control with this id, the view is returned without filling
            // anything.
            if (_civ != null)
            {
                _civ.CompartmentAdjustments = ViewModel.CompartmentAdjustments;
                _civ.SelectedCompartment = ViewModel.SelectedCompartment;
                // With a selection, the control locates that compartment; without one, it builds
                // its holder view from scratch instead.
                if (ViewModel.SelectedCompartment != null)
                {
                    _civ.FindSelectedCompartment();
                }
                else
                {
                    _civ.CreateCompartmentHolderView();
                }
            }

            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

            // default(decimal) is 0, so a threshold of 0 hides the line flush button entirely.
            if (ViewModel.SelectionMode == CompartmentSelectionMode.Multiple && ViewModel.WorkContext.DB.svz.LineFlushThreshold != default(decimal))
            {
                inflater.Inflate(SupportResource.Menu.compartment_actions, menu);

                menu.FindItem(SupportResource.Id.action_line_flush)
                    .ActionView
                    .SetOnClickListener(new TopMenuIconClickListener(null, m =>
                    {
                         DoLineFlush();
                    }));
            }
        }

        private void DoLineFlush()
        {
            CloseKeyboard();
            var refresh = ViewModel.DoLineFlush();
            // When the flush reports no change, the control is left as it is.
            if (_civ != null && refresh)
            {
                _civ.SelectedCompartment = ViewModel.SelectedCompartment;
                if (ViewModel.SelectedCompartment != null)
                {
                    _civ.FindSelectedCompartment();
                }
            }
        }


        private void CloseKeyboard()
        {
            // Errors from the focus lookup or the input method service are logged and not
            // rethrown, so a failed keyboard close does not stop the flush.
            try
            {
                // The keyboard is hidden only when some view has focus, because its window token
                // is needed.
                var view = View.FindFocus();
                if (view != null)
                {
                    var keyboard = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    keyboard.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
    }
}
