/*
 * Shows a product transfer tab. It binds the layout, sets the compartment info view from the view
 * model's transfer source, and runs a loading animation while the measuring system register
 * receives data. CreateTabView builds the view, replaces the animation helper, and subscribes to
 * view model property changes. The handler starts or stops the animation on the UI thread and
 * refreshes the options menu. Because the fragment is retained while its view is rebuilt, the
 * helper field always points at the newest view.
 */
using System;
using System.ComponentModel;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.Products;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using DortaRia.Mobile.Ppcc.Droid;

namespace DortaRia.Droid.Views
{
    public class SourceProductTransferView : DortaRiaTabFragment<ISourceProductTransferViewModel>
    {
        /// <summary>
        /// Drives the five loading images of the receive indicator. It is replaced in each
        /// CreateTabView call, so it always refers to the current views.
        /// </summary>
        private AnimationHelper _animationHelperReceive;

        public SourceProductTransferView()
        {
            // The fragment instance is kept across configuration changes, so the animation helper
            // and view model subscription outlive the view; the subscription is made once.
            RetainInstance = true;
            // setting to false workaround IllegalStateExcpetion on Android 5.0
            SaveViewStateEnabled = false;
        }

        protected override View CreateTabView()
        {
            View view = this.BindingInflate(Resource.Layout.SourceProductTransferLayout);
            HasOptionsMenu = true;

            CompartmentInfoView compartmentInfoView = view.FindViewById<CompartmentInfoView>(Resource.Id.compartmentinfotestid);

            if (compartmentInfoView != null)
            {
                // Compartment setup needs members of the concrete view model type. If ViewModel is
                // another implementation, the compartment view is left as inflated.
                SourceProductTransferViewModel vm = ViewModel as SourceProductTransferViewModel;
                if (vm != null)
                {
                    compartmentInfoView.CompartmentAdjustments = vm.ProductTransferVM.CompartmentAdjustments;
                    compartmentInfoView.SelectedCompartment = vm.ProductTransferVM.CompartmentTransferSource;
                    // When a transfer source is set, the view finds and marks that compartment.
                    // Otherwise it only builds the compartment holders, with nothing selected.
                    if (vm.ProductTransferVM.CompartmentTransferSource != null)
                    {
                        compartmentInfoView.FindSelectedCompartment();
                    }
                    else
                    {
                        compartmentInfoView.CreateCompartmentHolderView();
                    }
                }
            }

            _animationHelperReceive = new AnimationHelper(view, new[]{
                    Resource.Id.loadinglayout_imageview1msr,
                    Resource.Id.loadinglayout_imageview2msr,
                    Resource.Id.loadinglayout_imageview3msr,
                    Resource.Id.loadinglayout_imageview4msr,
                    Resource.Id.loadinglayout_imageview5msr,
                });

            // The tab view is created again on each configuration change; the handler stays one.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Adds swipe handling to the register's receive list in the new view.
            ListSwipe.InstallForMeasuringSystemReceiveList(view, ViewModel.RegisterUi);

            return view;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsReceivingData changes are handled. Starting also requires the receive view
            // model's LoadingVisible flag, while stopping has no such condition. Animation calls
            // are marshalled to the UI thread. The menu is invalidated in both cases so it can
            // reflect the new state.
            if (e.PropertyName.Equals(nameof(ViewModel.IsReceivingData)))
            {
                if (ViewModel.RegisterUi.IsReceivingData)
                {
                    if (ViewModel.RegisterUi.ReceiveViewModel.LoadingVisible)
                    {
                        UI.RunOnUiThread(() => _animationHelperReceive.StartAnimation());
                    }
                }
                else
                {
                    UI.RunOnUiThread(() => _animationHelperReceive.StopAnimation());
                }
                (Activity as AppCompatActivity)?.InvalidateOptionsMenu();
            }
        }
    }

}
