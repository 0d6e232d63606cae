/*
 * Shows an order as an Android fragment bound to an IOrderViewModel. It inflates the bound layout
 * and adds quick print and time log actions to the action bar. A three-dots menu has its items
 * configured by settings and tour position, and each chosen item is dispatched to the view model.
 * On resume it refreshes once after a new picture was taken.
 */
using Android.Views;
using System;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using FVDB = DortaRia.Core.FVDB;

namespace DortaRia.Droid.Views
{
    public class OrderView : DortaRiaFragment<IOrderViewModel>
    {
        public OrderView()
        {
            // Keeps this fragment instance when the hosting activity is recreated.
            RetainInstance = true;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container,
            Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Android.Views.View view = null;

            // If inflation or the sliding animation fails, the error goes to the console and the
            // fragment returns a null or partly set up view.
            try
            {
                view = this.BindingInflate(Resource.Layout.OrderLayout, null);

                HasOptionsMenu = true;

                SlidingAnimation.InstallFor(view);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            Action<IMenu> configureMenu = m =>
            {
                // On loading positions the photo item gets its loading-specific title.
                if (ViewModel.TourPosition.IsLoading)
                    m.FindItem(Resource.Id.order_photo).SetTitle(Resources.GetString(Resource.String.Menu_photo_loading));

                var wc = UI.Resolve<IWorkContext>();

                if (!ViewModel.IsPrintVisible)
                    m.FindItem(Resource.Id.order_print).SetVisible(false);

                if (!wc.DB.svz.CashBalanceOptions.HasFlag(FVDB.SVZ.CashBalanceOptions.DisplayPaymentReceiptMenu))
                    m.FindItem(Resource.Id.order_paymentreceipt).SetVisible(false);

                // Changing the order or purchase order number needs the matching setting and a
                // non-loading position.
                if (!wc.DB.svz.ChangeOrderNumber || ViewModel.TourPosition.IsLoading)
                    m.FindItem(Resource.Id.order_changeOrderNumber).SetVisible(false);

                if (!wc.DB.svz.ChangePurchaseOrderNumber || ViewModel.TourPosition.IsLoading)
                    m.FindItem(Resource.Id.order_changePurchaseOrderNumber).SetVisible(false);

                // The trailer item appears only when the view model allows trailer swapping.
                if (!ViewModel.IsTrailerSwapVisible)
                    m.FindItem(Resource.Id.order_menu_trailer).SetVisible(false);

                ActionBarHelper.ConfigureAssessmentMenu(m, Resource.Id.order_assessment, nameof(OrderView));

            };

            // Maps the chosen item id to a view model call; unlisted ids do nothing.
            Action<int> performAction = item =>
            {
                if (item == Resource.Id.order_abort)
                    ViewModel.Cancel();
                else if (item == Resource.Id.order_print)
                    ViewModel.PrintCommand.Execute();
                else if (item == Resource.Id.order_photo)
                    ViewModel.TakePicture();
                else if (item == Resource.Id.order_assessment)
                    ViewModel.AssessmentCommand.Execute();
                else if (item == Resource.Id.order_paymentreceipt)
                    UI.ShowViewModel<INewPaymentReceiptViewModel>();
                else if (item == Resource.Id.order_changeOrderNumber)
                    ViewModel.ChangeOrderNumber();
                else if (item == Resource.Id.order_changePurchaseOrderNumber)
                    ViewModel.ChangePurchaseOrderNumber();
                else if (item == Resource.Id.order_menu_trailer)
                    ViewModel.AddTrailer();
            };

            // Quick print and time log actions go into the action bar before the three-dots icon
            // is added.
            ActionBarMenus.RegisterQuickPrintAction(menu, inflater);
            ActionBarMenus.RegisterTimeLogActions(menu, inflater);

            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.orderactivity_actions, configureMenu, performAction));

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnResume()
        {
            base.OnResume();
            // After a new picture, the order is refreshed once and the flag is cleared, so later
            // resumes do not refresh again.
            if (CameraViewModel.NewPictureTaken)
            {
                ViewModel.Refresh();
                CameraViewModel.NewPictureTaken = false;
            }
        }
    }
}
