/*
 * Shows a non-cancelable list dialog and returns either one chosen item or all chosen items from
 * the view model's SelectedItems. The constructor takes the string resource of the title and
 * creates its own view model. InitDialog must then load the items, since both show methods throw
 * InvalidOperationException while IsInitialized is false. The OK and Cancel buttons run optional
 * hook actions before closing, and each show method sets MultiSelect before the dialog opens.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels.Dialogs;
using DortaRia.Core;
using System.Linq;

namespace DortaRia.Droid.Dialogs
{
    public class ListSelectionDialog<T> : DialogFragmentBase<List<T>>, IListSelectionDialog<T>
    {
        /// <summary>
        /// String resource id passed to SetText for the title view in OnCreateDialog.
        /// </summary>
        private readonly int _titleTextResource;

        // Fields
        protected Action OkClickedAction;
        /// <summary>
        /// Hooks run by the button handlers before DisposeDialog. The constructor sets the cancel
        /// hook to ViewModel.Cancel, while the OK hook stays null unless a derived class assigns
        /// it, and a null hook is skipped.
        /// </summary>
        protected Action CancelClickedAction;

        // Properties
        public new IListSelectionDialogViewModel<T> ViewModel
        {
            get { return (IListSelectionDialogViewModel<T>) base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListSelectionDialog{T}"/> class.
        /// </summary>
        /// <param name="id">The string resource id of the dialog title</param>
        public ListSelectionDialog(int id)
        {
            _titleTextResource = id;

            ViewModel = new ListSelectionDialogViewModel<T>();

            CancelClickedAction = () => ViewModel.Cancel();
        }

        /// <summary>
        /// Create the Dialog.
        /// Here we set all the Events needed for the Dialog.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(Resource.Layout.DialogListSelectionLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            Button btnCancel = dialogView.FindViewById<Button>(Resource.Id.btnCancel);
            Button btnOk = dialogView.FindViewById<Button>(Resource.Id.btnOk);

            var dialogTitle = dialogView.FindViewById<TextView>(Resource.Id.dialogListTitle);
            dialogTitle.SetText(_titleTextResource);

            builder.SetView(dialogView);
            AlertDialog dialog = builder.Create();

            //Cancel Button
            btnCancel.Click += (a, b) =>
            {
                CancelClickedAction?.Invoke();
                DisposeDialog();
            };
            //Ok Buttom
            btnOk.Click += (a, b) =>
            {
                OkClickedAction?.Invoke();
                DisposeDialog();
            };
            return dialog;
        }

        /// <summary>
        /// A defaultSelection of -1 and null texts are passed unchanged to the view model's Init.
        /// </summary>
        public void InitDialog(List<T> items , int defaultSelection = -1, string noItemsText = null, string infoText = null, bool infoTextBold = true)
        {
            ViewModel.Init(items, defaultSelection, noItemsText, infoText, infoTextBold);
            IsInitialized = true;
        }

        public T ShowDialog()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException($"{GetType().Name}.{nameof(ShowDialog)} called without calling {nameof(InitDialog)} before!");
            }
            // Single-select returns the first selected item, or default(T) when nothing is
            // selected, for example null for a reference type.
            ViewModel.MultiSelect = false;
            return ShowDialog(()=> ViewModel.SelectedItems).FirstOrDefault();
        }

        public List<T> ShowDialogMultiSelect()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException($"{GetType().Name}.{nameof(ShowDialogMultiSelect)} called without calling {nameof(InitDialog)} before!");
            }
            // Multi-select returns the whole selection list as the view model holds it after the
            // dialog closes.
            ViewModel.MultiSelect = true;
            return ShowDialog(()=> ViewModel.SelectedItems);
        }

        private void Cancel()
        {
            ViewModel.Cancel();
        }

    }
}
