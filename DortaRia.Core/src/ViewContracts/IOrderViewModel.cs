/*
 * Defines what the order screen's view model exposes for one tour position: the customer and load
 * location, the order type and date, the product list with its title, extra editable fields, and
 * commands for navigating, cancelling, taking pictures and changing order numbers. Visibility
 * flags switch optional features such as assessment, payment receipt and the number changes on or
 * off. Because it inherits several mixin interfaces, one implementation also serves the main menu,
 * play button, app states, printing and trailer swap. Several commands have plain methods of the
 * same name, so code can call the action without going through the command.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;
using DortaRia.Core.ToolBar;

namespace DortaRia.Core.ViewContracts
{
	public interface IOrderViewModel : IViewModel, IMainMenuChildViewModel, IChildViewModel, IPlayButtonLayout, IViewModelWithViewableAppStates, IViewModelWithPrint, IViewModelWithTrailerSwap
	{
		TourPosition TourPosition { get; set; }
		IMvxCommand NavigateToAddressCommand { get; }
		IMvxCommand CancelCommand { get; }
		IMvxCommand TakePictureCommand { get; }
		IMvxCommand ChangeOrderNumberCommand { get; }
		IMvxCommand ChangePurchaseOrderNumberCommand { get; }

		void Cancel();
		void AddTrailer();
		IMvxCommand AnnounceUpcomingArrivalCommand { get; }
		IMvxCommand OpenFullSizeImageCommand { get; }

		bool IsAssessmentVisible { get; }
		string AssessmentButtonText { get; }
		IMvxCommand AssessmentCommand { get; }

		bool AnnounceUpcomingArrivalVisible { get; }
		Customer ActualCustomer { get; set; }
		LoadLocation ActualLoadLocation { get; set; }
		OrderActionTyp Type { get; set; }
		System.Timers.Timer AnfahrtSendTimer { get; set; }
		bool AnfahrtEventSent { get; set; }
		DateTime OrderDate { get; set; }

        /// <summary>
        /// The list and its header have separate flags, so the header can be hidden while the list
        /// shows.
        /// </summary>
        bool ShowProductList { get; }
        bool ShowProductListHeader { get; }
        string ProductListTitle { get; }
        List<Product> ProductList { get; }

        List<EditableDataField> AdditionalFields { get; }

        DriverTimeLogToolbarVisibility DriverTimeLog { get; }
        bool IsDeliveryPointAssessmentVisible { get; }
        bool IsPaymentReceiptVisible { get; }
        bool IsChangeOrderNoVisible { get; }
        bool IsChangePurchaseOrderNoVisible { get; }

        void Refresh();
        void TakePicture();
        void ChangeOrderNumber();
        void ChangePurchaseOrderNumber();
    }

    /// <summary>
    /// Links a product to its empty product by id and by object; the linked object has the same
    /// interface and so carries these fields too.
    /// </summary>
    public interface IProductWithEmptyInformation
    {
		int ProductId { get; set; }
        int EmptyProductId { get; set; }
		bool IsEmptyProduct { get; set; }

		IProductWithEmptyInformation EmptyProduct { get; set; }
    }
}
