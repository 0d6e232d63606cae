/*
 * Shows a screen for adding new equipment, with a barcode image drawn from the view model's
 * product. The view model is refreshed each time the screen returns to the foreground. The Up
 * button and the back button both cancel through the view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Resources;
using DortaRia.Droid.Utils.BarcodeScanning;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
	[Activity(Label = "AddNewEquipmentView", Theme = "@style/DortaRiaTheme")]			
	public class AddNewEquipmentView : DortaRiaActivity<IAddNewEquipmentViewModel>
	{
		protected override void OnCreate(Bundle save) 
		{   
			base.OnCreate(save);
			this.SetContentView(Resource.Layout.AddNewEquipmentLayout);
           
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.SetTitle(Resource.String.ActionBar_addNewEquipment);

            // The barcode bitmap is built from the product's unload location barcode string. The
            // null-conditional skips this when the layout has no barcodeImage view.
            FindViewById<ImageView>(Resource.Id.barcodeImage)?.SetImageBitmap(AndroidBarcodeScanner.GenerateBarcodeFromNumString(ViewModel.Product.UnloadLocationBarcode));
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, not just the first one, so the bound data is reloaded after
            // returning from another screen.
            ViewModel.Refresh();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            if(item.ItemId == global::Android.Resource.Id.Home)
            {
                // The base handler runs first, and true is returned for any item, so no other item
                // is passed on for further handling.
                ViewModel.Cancel();
            }
            return true;
        }

        public override void OnBackPressed()
        {
            ViewModel.Cancel();
            base.OnBackPressed();
        }
	}
}
