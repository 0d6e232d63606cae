/*
 * Shows an assessment, titled with the view model's assessment name. Leaving the screen depends on
 * the view model's CancelEnabled flag. When it is false, the Up arrow is hidden and the back key
 * does nothing. When it is true, both the Up arrow and the back key call Cancel. A tab change
 * reported by the view model scrolls the section view back to the top.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Resources;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
	[Activity (Label = "AssessmentView", Theme = "@style/DortaRiaTheme")]
	public class AssessmentView : DortaRiaActivity<IAssessmentViewModel>
	{
		protected override void OnCreate(Bundle save) 
		{   
			base.OnCreate(save);
			this.SetContentView(Resource.Layout.AssessmentLayout);
           
            SupportActionBar.SetDisplayHomeAsUpEnabled(ViewModel.CancelEnabled);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            // The title is the assessment name with one leading space.
            SupportActionBar.Title = " " + ViewModel.AssessmentName;

            ChangeScrollPositionToTop();
		}

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // The back key is always consumed here, so the default back handling never runs for
            // it, even when cancelling is not allowed.
            if(keyCode == Keycode.Back)
            {
                if(ViewModel.CancelEnabled)
                {
                    ViewModel.Cancel();
                }
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            // True is returned on both paths, so no selected item is passed on even when
            // cancelling is disabled.
            if(ViewModel.CancelEnabled && item.ItemId == global::Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
                return true;
                }

            return true;
        }

        private void ChangeScrollPositionToTop()
        {
            // Each tab change scrolls section_scrollView to (0, 0). Without this, the new tab's
            // content would keep the previous scroll offset.
            ViewModel.OnSelectedTabChanged += () =>
            {
                FindViewById<ScrollView>(Resource.Id.section_scrollView).ScrollTo(0, 0);
            };
        }
    }
}
