/*
 * Shows a single message under the messages title with an up button, and disposes the view model
 * when Home is pressed.
 */
using System;
using System.Text;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Views;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "MessageReadView", Icon = "@drawable/AbMessagesIconsPadding")]
    public class MessageReadView : DortaRiaActivity
    {
        protected override void OnCreateWhenInitialized(Bundle bundle, Core.IWorkContext wc)
        {
            base.OnCreateWhenInitialized(bundle, wc);

            this.SetContentView(Resource.Layout.MessageReadLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_messages);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base is non-generic, so the view model is cast to IMessageReadViewModel. The
            // cast throws if the view model is another type. True is returned for every item.
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                ((IMessageReadViewModel)ViewModel).Dispose();
            }

            return true;
        }
    }
}
