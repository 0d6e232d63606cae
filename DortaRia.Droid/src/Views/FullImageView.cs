/*
 * Displays a photo full size in a ScaleImageView and lets the user page through images by swiping:
 * a left swipe asks the view model for the next image, a right swipe for the previous one, and
 * other directions are ignored. The up arrow disposes the view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.Controls;
using DortaRia.Droid.ViewHelpers.Gestures;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "FullImageView", Theme = "@style/DortaRiaTheme")]
    public class FullImageView : DortaRiaActivity<IFullImageViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FullImageLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.SetTitle(Resource.String.ActionBar_photos);

            // Subscribes once in OnCreate to the image view's swipe event; which image comes next
            // is left to GetNextImage and GetPreviousImage.
            FindViewById<ScaleImageView>(Resource.Id.FullsizeImview).OnSwipe +=
                direction =>
                {
                    if (direction == SwipeDirection.Left)
                    {
                        ViewModel.GetNextImage();
                    }
                    else if (direction == SwipeDirection.Right)
                    {
                        ViewModel.GetPreviousImage();
                    }
                };
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Only the Home id triggers Dispose; every item is still reported as handled by
                // the true below.
                ViewModel.Dispose();
            }
            return true;
        }

    }
}
