/*
 * Hosts two signature pads, one for the deliverer and one for the receiver, and connects them to
 * the signature view model. On creation it sets the title from the view model's preview flag,
 * wires each pad to its clear button, and gives the view model delegates that read each pad's
 * points and size when asked. It also loads any points the view model already holds. The activity
 * handles orientation and screen size changes itself, so before recreating it copies the current
 * points into the view model for the new pads to restore. The overflow menu offers photo capture
 * and, when the work context's settings allow it, changing the purchase order number.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using SignaturePad;
using DortaRia.Core;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Journal;
using DortaRia.Core.ViewModels;
using DortaRia.Core.ViewModels.Journal;
using DortaRia.Droid.Converter;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.SignaturePad;
using DortaRia.Mobile.Ppcc.Droid;
using View = Android.Views.View;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Declaring Orientation and ScreenSize sends rotations to OnConfigurationChanged instead of
    /// the default restart, and that is where the drawn strokes are saved before Recreate.
    /// </summary>
    [Activity(Label = "SignatureView", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SignatureView : DortaRiaActivity<ISignatureViewModel>
    {
        /// <summary>
        /// Kept as fields so the view model delegates and OnConfigurationChanged always reach the
        /// pads currently on screen.
        /// </summary>
        private SignaturePadView _delivererSignaturePad;
        private SignaturePadView _receiverSignaturePad;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SignatureLayout);
            SupportActionBar.Title = Resources.GetString(ViewModel.PreviewOnly ? Resource.String.ActionBar_signature_preview : Resource.String.ActionBar_signature);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);

            // Must come after SetContentView, because it looks the pads up in the inflated layout.
            UpdateSignatureLayout();

            Colorize();
        }

        /// <summary>
        /// The delegates close over the fields, so the view model gets points and pixel size at the
        /// moment it asks, not at setup. Stored signatures are loaded after the delegates are set.
        /// A null signature leaves that pad empty.
        /// </summary>
        public void UpdateSignatureLayout()
        {
            _delivererSignaturePad = FindViewById<SignaturePadView>(Resource.Id.deliverersignatureView);
            var delivererClearbtn = FindViewById<ImageButton>(Resource.Id.deliverer_clearbtn);
            _receiverSignaturePad = FindViewById<SignaturePadView>(Resource.Id.receiversignatureView);
            var receiverClearbtn = FindViewById<ImageButton>(Resource.Id.receiver_clearbtn);


            SignaturePadInitialization.Initialize(_delivererSignaturePad, delivererClearbtn, this);
            SignaturePadInitialization.Initialize(_receiverSignaturePad, receiverClearbtn, this);

            ViewModel.GetDelivererSignature = () => _delivererSignaturePad.Points;
            ViewModel.GetDelivererSignatureWidth = () => _delivererSignaturePad.Width;
            ViewModel.GetDelivererSignatureHeight = () => _delivererSignaturePad.Height;
            ViewModel.GetCustomerSignature = () => _receiverSignaturePad.Points;
            ViewModel.GetCustomerSignatureWidth = () => _receiverSignaturePad.Width;
            ViewModel.GetCustomerSignatureHeight = () => _receiverSignaturePad.Height;

            if (ViewModel.DelivererSignature != null)
            {
                _delivererSignaturePad.LoadPoints(ViewModel.DelivererSignature);
            }

            if (ViewModel.CustomerSignature != null)
            {
                _receiverSignaturePad.LoadPoints(ViewModel.CustomerSignature);
            }

        }


        private void Colorize()
        {
            Button btnApplyTourConfirmation = FindViewById<Button>(Resource.Id.signatureButton1);
            Button btnPrintTourConfirmation = FindViewById<Button>(Resource.Id.signatureButton2);
            Button btnPreviewSignature = FindViewById<Button>(Resource.Id.signatureButton3);
            View viewSeperator1 = FindViewById<View>(Resource.Id.signatureView1);
            View viewSeperator2 = FindViewById<View>(Resource.Id.signatureView2);

            // This one theme color is used for every stroke and fill below.
            int colorArgb = ContextCompat.GetColor(this, GetSingleThemeColorResource.GetThemeResource(0));

            // The numbers are stroke widths in dp, which SetStrokeColorToComponent scales by
            // screen density. The apply button gets a 1 dp stroke and is also filled with the same
            // color.
            SetStrokeColorToComponent(btnApplyTourConfirmation, 1, colorArgb);
            ((GradientDrawable)btnApplyTourConfirmation.Background).SetColor(colorArgb);

            SetStrokeColorToComponent(btnPrintTourConfirmation, 5, colorArgb);
            SetStrokeColorToComponent(btnPreviewSignature, 5, colorArgb);

            SetStrokeColorToComponent(viewSeperator1, 3, colorArgb);
            SetStrokeColorToComponent(viewSeperator2, 3, colorArgb);
        }

        /// <summary>
        /// Converts factor from dp to whole pixels by multiplying by the display density and
        /// truncating. For example, factor 5 at density 2.75 gives 13 px. The view's background is
        /// cast to GradientDrawable. A null view is skipped.
        /// </summary>
        private void SetStrokeColorToComponent(View v, int factor, int colorArgb)
        {
            float dipDensity = Resources.DisplayMetrics.Density;
            if (v != null)
            {
                ((GradientDrawable)v.Background).SetStroke((int)(factor * dipDensity), new Android.Graphics.Color(colorArgb));
            }
        }

        /// <summary>
        /// Points must be copied into the view model before Recreate. The new activity instance
        /// builds fresh pads, and UpdateSignatureLayout reloads them from these properties.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            ViewModel.DelivererSignature = _delivererSignaturePad.Points;
            ViewModel.CustomerSignature = _receiverSignaturePad.Points;

            base.OnConfigurationChanged(newConfig);
            Recreate();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            // Only the Up button is handled here, and it cancels through the view model. Any other
            // item returns false.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
                return true;
            }
            return false;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Applied when the overflow menu is built. It hides the purchase order item unless the
            // work context's settings enable changing it.
            Action<IMenu> updateMenu = delegate (IMenu m)
            {
                if (!UI.Resolve<IWorkContext>().DB.svz.ChangePurchaseOrderNumber)
                    m.FindItem(Resource.Id.order_changePurchaseOrderNumber).SetVisible(false);
            };

            Action<int> menuActions = delegate (int item)
            {
                if (item == Resource.Id.orderproduct_photo)
                {
                    // A new upload store is put into the non-serialized view parameters before
                    // navigation, so it is in place when the camera view model opens.
                    UI.Resolve<IWorkContext>().ViewParametersNotSerialized[ViewParameterNotSerialized.UploadImageStore] = new UploadImageStore();
                    UI.ShowViewModel<ICameraViewModel>();
                    return;
                }

                if (item == Resource.Id.order_changePurchaseOrderNumber)
                {
                    ViewModel.ChangePurchaseOrderNumber();
                    return;
                }


            };

            // This menu only supplies the three-dots icon. Its click listener carries the
            // signature actions menu together with updateMenu and menuActions.
            MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(
                    new TopMenuIconClickListener(Resource.Menu.signatureactivity_actions, updateMenu, menuActions));
            return base.OnCreateOptionsMenu(menu);
        }
    }
}
