/*
 * Shows the new-message screen with an up button. It keeps the soft keyboard hidden when the
 * screen opens and disposes the view model when Home is pressed.
 */
using System;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Plugin.TextMessage.Enums;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "MessageSendView", Icon = "@drawable/AbMessagesIconsPadding")]
    public class MessageSendView : DortaRiaActivity<IMessageSendViewModel>
    {
        protected override void OnCreateWhenInitialized(Android.OS.Bundle bundle, IWorkContext wc)
        {
            base.OnCreateWhenInitialized(bundle, wc);
            SetContentView(Resource.Layout.MessageSendLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_new_message);

            // StateHidden keeps the soft keyboard closed when the window first appears, so it
            // opens only once the user focuses an input.
            Window.SetSoftInputMode(SoftInput.StateHidden);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base handler runs first, and true is returned for every item, not only Home.
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Dispose();
            }

            return true;
        }
    }
}
