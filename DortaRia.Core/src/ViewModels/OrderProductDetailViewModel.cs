using System;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Hosts a product-detail child view and switches it between the product tab and the
    /// compartments tab, passing the entered amount and validity flags on through the work
    /// context's view parameters.
    /// </summary>
    public class OrderProductDetailViewModel
        : ViewModelWithChild<IChildViewModel>,
          IOrderProductDetailViewModel
    {
        private enum TabSelected
        {
            ProductDetail,
            Compartments
        }

        /// <summary>
        /// Holds one action to run on the next ChildViewModel assignment, so that work waiting on a
        /// view that is not shown yet can run once it arrives.
        /// </summary>
        private Action _deferredAction;

        /// <summary>
        /// Makes Cancel act at most once per instance, even if it is called again before the child
        /// view exists.
        /// </summary>
        private bool _wasCancelled;

        private IChildViewModel _childViewModel;

        private readonly IWorkContext _workContext;

        private TabSelected _currentlySelectedTab;

        private bool _showTabButtons;

        public override IChildViewModel ChildViewModel
        {
            get { return _childViewModel; }
            // The new child is stored before the deferred action runs, so the action sees it;
            // clearing the action afterwards means it runs only once.
            set
            {
                _childViewModel = value;

                if (_deferredAction != null)
                {
                    _deferredAction();
                    _deferredAction = null;
                }
            }
        }

        /// <summary>
        /// These values come from _currentlySelectedTab and raise no change events of their own;
        /// UpdateUITabs notifies the UI after each tab switch.
        /// </summary>
        public bool IsProductTabSelected { get => _currentlySelectedTab == TabSelected.ProductDetail; }
        public bool IsCompartmentsTabSelected { get => _currentlySelectedTab == TabSelected.Compartments; }

        public bool ShowTabButtons
        {
            get => _showTabButtons;
            set
            {
                _showTabButtons = value;
                RaisePropertyChanged(() => ShowTabButtons);
            }
        }

        public OrderProductDetailViewModel()
        {
            // Without an initialized work context the constructor stops here, and ShowTabButtons
            // keeps its default of false.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }
            var article = ViewParameterHelpers.GetViewParameter<VerkTempLine>(_workContext, ViewParameter.SaleTmpLine).article;
            // Tabs appear only when the compartments setting is on and the article is liquid; if
            // either is false, they stay hidden.
            ShowTabButtons = _workContext.DB.svz.Compartments && article.liquid;
        }

        /// <summary>
        /// Each read builds a new command bound to the tab-switching method.
        /// </summary>
        public IMvxCommand SelectProductCommand => new MvxCommand(ShowProductDetail);

        public IMvxCommand SelectCompartmentsCommand => new MvxCommand(ShowCompartments);

        public void ShowProductDetail()
        {
            _currentlySelectedTab = TabSelected.ProductDetail;

            UI.ShowViewModel<OrderProductDetailProductViewModel>();

            UpdateUITabs();
        }

        public void ShowCompartments()
        {
            ShowCompartmentsTab();
        }

        public void ShowCompartmentsTab(bool isPlayButtonClicked = false) //if is play button clicked and compartment count is 1 use default checkbox value to skip selection and complete Order
        {
            // Nothing happens unless the current child is the product view, because the amount and
            // flags below are read from it.
            if (ChildViewModel is not IOrderProductDetailProductViewModel productDetailProductViewModel)
            {
                return;
            }

            var orderProductDetailProductViewModel = productDetailProductViewModel;
            // A zero amount while the tour position is loading leaves the user on the product tab.
            if (orderProductDetailProductViewModel.Amount == decimal.Zero && orderProductDetailProductViewModel.TourPosition.IsLoading)
            {
                return;
            }

            var size = _workContext.CompartmentInfoAtTourPositionStart;
            // Counts the truck's compartments plus those of every trailer, for example 3 + (2 + 1)
            // = 6.
            var compartmentCount = size.Truck.CompartmentList.Count + size.Trailers.Sum(x => x.CompartmentList.Count);
            // These values are stored before either branch runs, so they are set whether the
            // compartments view opens or selection is skipped.
            _workContext.ViewParameters[ViewParameter.ProductAmount] = orderProductDetailProductViewModel.Amount;
            _workContext.ViewParameters[ViewParameter.IsAmountFieldValid] = orderProductDetailProductViewModel.IsAmountFieldValid;
            _workContext.ViewParameters[ViewParameter.IsAllRequiredFieldsValid] = orderProductDetailProductViewModel.IsPlayButtonEnabled;

            // Any count other than one, or a plain tab tap, opens the compartments view; for
            // example, a count of 1 with isPlayButtonClicked false still shows the tab.
            if (compartmentCount is not 1 || !isPlayButtonClicked)
            {
                _currentlySelectedTab = TabSelected.Compartments;

                UI.ShowViewModel<OrderProductDetailCompartmentsViewModel>();

                UpdateUITabs();
            }
            else if (compartmentCount is 1 && isPlayButtonClicked)
            {
                // With exactly one compartment after a play-button press, a new compartments view
                // model decides whether selection can be skipped, and the order completes only
                // when it returns true.
                bool defaultValueCheckbox = new OrderProductDetailCompartmentsViewModel().SkipCompartmentSelection();
                if (defaultValueCheckbox)
                {
                    orderProductDetailProductViewModel.Complete();
                }
            }
        }

        public void UpdateUITabs()
        {
            RaisePropertyChanged(() => IsProductTabSelected);
            RaisePropertyChanged(() => IsCompartmentsTabSelected);
        }

        public void Done()
        {
            // The product view is not the child yet; the action runs once ShowViewModel assigns it
            // through the ChildViewModel setter.
            // Completing may ask a supervisor (a blocking dialog), so it runs off the UI thread.
            _deferredAction = () =>
            {
                var product = ChildViewModel as IOrderProductDetailProductViewModel;
                System.Threading.Tasks.Task.Run(() => product?.Complete());
            };

            UI.ShowViewModel<OrderProductDetailProductViewModel>();
        }

        public void Cancel()
        {
            if (!_wasCancelled)
            {
                _wasCancelled = true;

                // If the product view is already the child, it is cancelled right away; otherwise
                // the cancel waits until ShowViewModel assigns that view.
                if (ChildViewModel is IOrderProductDetailProductViewModel productVm)
                {
                    productVm?.Cancel();
                    return;
                }

                _deferredAction = () =>
                    (ChildViewModel as IOrderProductDetailProductViewModel)?.Cancel();

                UI.ShowViewModel<OrderProductDetailProductViewModel>();
            }
        }
    }
}
