/*
 * Shows the product tab of the order product detail, inflated with bindings and given a sliding
 * panel that starts hidden. Unless the tour position is still loading, the action bar gets a
 * three-dots button whose popup offers transform, delete and flush. Which of these show depends on
 * whether an OSR product is being edited and whether compartments are enabled, and each chosen
 * action runs on a background task.
 */
using System.Threading.Tasks;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    public class OrderProductDetailProductView : DortaRiaTabFragment<IOrderProductDetailProductViewModel>
    {
        public OrderProductDetailProductView()
        {
            // The fragment is kept across configuration changes and its widget state is not saved,
            // so the view is rebuilt from the view model.
            RetainInstance = true;
            SaveViewStateEnabled = false;
        }
        protected override View CreateTabView()
        {
            var view = this.BindingInflate(SupportResource.Layout.OrderProductDetailProductLayout, null);

            // Links the button with id abtn to the layout with id testlayout for the sliding
            // animation.
            SlidingAnimation.InstallFor(view, SupportResource.Id.abtn, SupportResource.Id.testlayout);

            // Reset on every view creation, so the sliding panel always starts closed.
            ViewModel.ShowSlidingView = false;
            HasOptionsMenu = true;

            return view;
        }

        public override void OnCreateOptionsMenu(IMenu m, MenuInflater inflater)
        {
            // While the tour position is loading, no menu is added at all.
            if (!ViewModel.TourPosition.IsLoading)
            {
                void OnItemSelected(int item)
                {
                    if (item == SupportResource.Id.orderproductdetail_transformProduct)
                    {
                        // Both StartNew and Task.Run queue the work to the thread pool, so these
                        // view model calls run off the UI thread.
                        Task.Factory.StartNew(() =>
                        {
                            ViewModel.TransformProduct();
                        });
                    }
                    else if (item == SupportResource.Id.orderproductdetail_deleteProduct)
                    {
                        Task.Run(() =>
                        {
                            ViewModel.DeleteProduct();
                        });
                    }
                    else if (item == SupportResource.Id.orderproductdetail_flush)
                    {
                        Task.Run(() =>
                        {
                            ViewModel.Flush();
                        });
                    }
                }

                void OnCreated(IMenu menu)
                {
                    // When an OSR product is being edited, only delete stays visible; otherwise
                    // delete is hidden, and flush is hidden too when compartments are enabled.
                    if (ViewModel.IsEditingOsrProduct)
                    {
                        menu.FindItem(SupportResource.Id.orderproductdetail_transformProduct).SetVisible(false);
                        menu.FindItem(SupportResource.Id.orderproductdetail_flush).SetVisible(false);
                    }
                    else
                    {
                        menu.FindItem(SupportResource.Id.orderproductdetail_deleteProduct).SetVisible(false);
                        // If DB or svz is null, the comparison is false, so flush stays visible.
                        if (UI.Resolve<IWorkContext>().DB?.svz?.Compartments == true)
                        {
                            menu.FindItem(SupportResource.Id.orderproductdetail_flush).SetVisible(false);
                        }
                    }
                }

                inflater.Inflate(SupportResource.Menu.threewhitedots_top, m);
                // The listener inflates the actions menu into a popup, calls OnCreated to adjust
                // visibility, and passes the chosen item id to OnItemSelected.
                OptionsMenuHelper.GetView(m).SetOnClickListener(new TopMenuIconClickListener(SupportResource.Menu.orderproductdetailactivity_actions, OnCreated, OnItemSelected));
            }
        }
    }
}
