/*
 * View model for choosing among CustomerContractSelectionItem entries wrapped in SelectableItem.
 * Init takes a tour position, a product and an optional default price of 0. TourPosition, Product
 * and the nullable SelectedItem are read-only here, and OK, cancel and item-selected commands sit
 * beside a nullable CloseDialog callback.
 */
using MvvmCross.Commands;
using System;
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface ICustomerContractSelectionDialogViewModel : IDialogViewModel, System.IDisposable
    {
        TourPositionOrder TourPosition { get; }
        ProductOrder Product { get; }

        ObservableCollection<SelectableItem<CustomerContractSelectionItem>> Items { get; set; }

        SelectableItem<CustomerContractSelectionItem>? SelectedItem { get; }
        string Message { get; set; }
        IMvxCommand ItemSelectedCommand { get; }

        IMvxCommand OkCommand { get; }

        IMvxCommand CancelCommand { get; }

        Action? CloseDialog { get; set; }

        void Init(TourPositionOrder tourPosition, ProductOrder product, decimal defaultPrice = 0);
    }
}
