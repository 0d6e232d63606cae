/*
 * Lets the user pick one or several typed items from a multi-column list shown in a full-screen
 * dialog. A caller first calls InitDialog, then optionally SetDialogHeaders and
 * SetOkButtonEnabled, and then one of the two show methods. Each show method sets MultiSelect on
 * the view model and returns its SelectedItems after the dialog closes. OnCreateDialog wires the
 * layout's OK and Cancel buttons to optional actions followed by DisposeDialog, and OnStart pads
 * the window according to screen orientation.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Views;

using DortaRia.Core.ViewModels.Dialogs;
using DortaRia.Droid.Utils;
using Android.Content;
using Android.Runtime;

namespace DortaRia.Droid.Dialogs
{
    public class MultiColumnListSelectionDialog<T> : DialogFragmentBase<List<T>>, IMultiColumnListSelectionDialog<T>
    {
        /// <summary>
        /// These are optional hooks that run just before DisposeDialog when OK or Cancel is
        /// clicked. A null hook is skipped.
        /// </summary>
        protected Action OkClickedAction;
        protected Action CancelClickedAction;

        public new IMultiColumnListSelectionDialogViewModel<T> ViewModel
        {
            get => (IMultiColumnListSelectionDialogViewModel<T>)base.ViewModel;
            set => base.ViewModel = value;
        }

        public MultiColumnListSelectionDialog()
        {
            ViewModel = new MultiColumnListSelectionDialogViewModel<T>();
            // Cancel clicks reach the view model through this hook before the dialog is disposed.
            CancelClickedAction = () => ViewModel.Cancel();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // This is set before the dialog is built so back presses and outside taps cannot close
            // it, and closing goes through the button handlers below.
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.DialogMultiColumnListSelectionLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);

            builder.SetView(view);

            AlertDialog dialog = builder.Create();

            // Each button is optional in the layout, and a missing one is simply not wired.
            if (btnCancel != null)
            {
                btnCancel.Click += (a, b) => {
                    CancelClickedAction?.Invoke();
                    DisposeDialog();
                };
            }

            if (btnOk != null)
            {
                btnOk.Click += (a, b) => {
                    OkClickedAction?.Invoke();
                    DisposeDialog();
                };
            }

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog dialog = Dialog;

            if (dialog == null)
            {
                return;
            }

            // The window first fills the screen, and the padding set below then insets the content
            // from the edges.
            dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var dm = Resources.DisplayMetrics;

            // Orientation comes from pixel dimensions. A 1080x1920 display counts as portrait and
            // gets equal side and bottom margins plus a separate top margin. A 1920x1080 display
            // counts as landscape and has its own bottom margin. An exactly square display gets no
            // padding at all.
            if (dm.WidthPixels < dm.HeightPixels)
            {
                var margin = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical);
                var topMargin = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_vertical);
                DialogResizeHelper.SetPadding(dialog, margin, topMargin, margin, margin);
            }
            else if (dm.WidthPixels > dm.HeightPixels)
            {
                var margin = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal);
                var topMargin = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_horizontal);
                var bottomMargin = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal);
                DialogResizeHelper.SetPadding(dialog, margin, topMargin, margin, bottomMargin);
            }
        }

        public void InitDialog(List<MultiColumnSelectableItem<T>> items, string title, int defaultSelection = -1, string noItemsText = null, string infoText = null, bool infoTextBold = false, bool cancelButtonVisible = true, bool headerVisible = true)
        {
            ViewModel.Init(items, title, defaultSelection, noItemsText, infoText, infoTextBold, cancelButtonVisible, headerVisible);
            // Both show methods throw until this flag is set.
            IsInitialized = true;
        }


        public void SetDialogHeaders(string firstHeader, string lastHeader)
        {
            ViewModel.SetHeaders(firstHeader, lastHeader);
        }

        public void SetOkButtonEnabled(bool isOkButtonEnabled)
        {
            ViewModel.IsOkButtonEnabled = isOkButtonEnabled;
        }


        /// <summary>
        /// In single selection, this returns the first selected item, or default(T) when nothing
        /// was selected.
        /// </summary>
        T IMultiColumnListSelectionDialog<T>.ShowDialog()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException($"{GetType().Name}.{nameof(ShowDialog)} called without calling {nameof(InitDialog)} before!");
            }
            ViewModel.MultiSelect = false;
            return ShowDialog(() => ViewModel.SelectedItems).FirstOrDefault();
        }

        /// <summary>
        /// In multi selection, this returns the whole SelectedItems list after the dialog closes.
        /// Its exception message also names ShowDialog.
        /// </summary>
        public List<T> ShowDialogMultiSelect()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException($"{GetType().Name}.{nameof(ShowDialog)} called without calling {nameof(InitDialog)} before!");
            }
            ViewModel.MultiSelect = true;
            return ShowDialog(() => ViewModel.SelectedItems);
        }
    }
}
