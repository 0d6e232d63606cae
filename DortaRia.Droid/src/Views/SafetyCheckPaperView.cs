/*
 * Displays a safety-check PDF for an ISafetyCheckPaperViewModel. OnCreate registers ChangePdfFile
 * as the view model's ChangeFileNameAction, then executes the first vehicle's item click command
 * when the list is not empty. ChangePdfFile loads the given file into the PDFView on the UI
 * thread. Both the up arrow and the back button call Cancel on the view model.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using PDFViewAndroid;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Extensions;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// The safety check paper view.
    /// </summary>
    [Activity(Label = "PdfRender", Theme = "@style/DortaRiaTheme")]
    public class SafetyCheckPaperView : DortaRiaActivity<ISafetyCheckPaperViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);

            SetContentView(Resource.Layout.SafetyCheckPaperLayout);
            
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_SafteyCheck);

            // Assigned before the first vehicle's command runs, so a file change raised by that
            // command can already reach this view.
            ViewModel.ChangeFileNameAction = ChangePdfFile;

            // A null VehicleList makes the comparison false, so a null list and an empty list both
            // skip the command.
            if (ViewModel.VehicleList?.Count > 0)
                ViewModel.VehicleList.First().ItemClickCommand.Execute();
        }

        private void ChangePdfFile(string fileName)
        {
            // The PDFView is touched inside RunOnUiThread, so the view model may call this action
            // from any thread.
            UI.RunOnUiThread(() =>
            {
              FindViewById<PDFView>(Resource.Id.pdfcomview).FromFile(fileName).Show();
            });
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }
            // The base result is discarded; every item is reported as handled.
            return true;
        }

        public override void OnBackPressed()
        {
            ViewModel.Cancel();

            base.OnBackPressed();
        }
    }
}
