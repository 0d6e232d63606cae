/*
 * Runs the checklist login screen for an ISafetyCheckLoginViewModel. Setup happens in
 * OnCreateWhenInitialized, which receives a work context that may arrive late. The date, time and
 * mileage rows get click handlers only when the matching Editable flag is set. Each handler runs a
 * dialog on a background task and writes the dialog's result back into the view model. The date
 * and time dialogs both read and overwrite the same StartDateTime property.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Views.Dialogs;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.Rendering.ListBox;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Common.DB.Enums;
using System;
using DortaRia.Core.ViewContracts.Data;
using AndroidX.AppCompat.App;
using DortaRia.Common.MobileLogging;
using ZXing.Mobile;
using System.Threading.Tasks;
using Dortaria.TextMessage;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "  Check List", Icon = "@drawable/safetycheck_icon")]
    public class SafetyCheckLoginView : DortaRiaActivity<ISafetyCheckLoginViewModel>
    {
        #region events

        /// <summary>
        /// Set up the view.
        /// </summary>
        /// <param name="wc">The work context. Possible delayed.</param>
        protected override void OnCreateWhenInitialized(Bundle bundle, IWorkContext wc)
        {  
            base.OnCreateWhenInitialized(bundle, wc);
            
            SetContentView(Resource.Layout.SafetyCheckLoginLayout);
            SupportActionBar.SetDisplayShowCustomEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_checklist);

            // The Editable flags are read once at creation; a row whose flag is false never gets a
            // handler, so tapping it does nothing.
            if (ViewModel.StartDateEditable)
            {
                FindViewById(Resource.Id.LL1).Click += (sender, e) =>
                {
                    // Runs on a background task; whatever ShowDialog returns is assigned straight
                    // back to StartDateTime.
                    Task.Run(() =>
                    {
                        var datePickerDialog = UI.Resolve<IDatePickerDialog>();
                        datePickerDialog.SetDate(ViewModel.StartDateTime);
                        ViewModel.StartDateTime = datePickerDialog.ShowDialog();
                    });
                };
            }

            if (ViewModel.StartTimeEditable)
            {
                FindViewById(Resource.Id.LL2).Click += (sender, e) =>
                {
                    Task.Run(() =>
                    {
                        var timePickerDialog = UI.Resolve<ITimePickerDialog>();
                        // The time picker is seeded from StartDateTime, and its result replaces
                        // the whole StartDateTime value, the same property the date picker writes.
                        timePickerDialog.SetTime(ViewModel.StartDateTime);
                        ViewModel.StartDateTime = timePickerDialog.ShowDialog();
                    });
                };
            }

            if (ViewModel.MileageEditable)
            {
                FindViewById(Resource.Id.LL3).Click += (sender, e) =>
                {
                    Task.Run(UpdateMileage);
                };
            }
            
        }

        /// <summary>
        /// Runs on a background task. It copies the current mileage, passes the copy by ref to
        /// ShowMileageDialog, and hands the result to ChangeMileage. If the dialog leaves the value
        /// untouched, the old mileage is passed back unchanged.
        /// </summary>
        private void UpdateMileage()
        {
            decimal mileage = ViewModel.Mileage;

            UI.ShowMileageDialog(ref mileage);

            ViewModel.ChangeMileage(mileage);
        }
        #endregion
    

        #region OnCreateOptionsMenu

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Only inflates the menu; item clicks are not handled in this class.
            MenuInflater.Inflate(Resource.Menu.safetychecktruck_top, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        #endregion
    }
}
