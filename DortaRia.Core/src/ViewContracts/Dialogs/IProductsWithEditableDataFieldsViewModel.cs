/*
 * View model that pages through ProductWithEditableDataFields entries the same way the slider view
 * model pages through field lists. It has a settable index, a nullable current product, first and
 * last flags, and next and previous commands. It also has a DismissDialog event, a settable bool
 * Result and LinkAutoCompleteFields.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using DortaRia.Core.ViewContracts.Data;
    using DortaRia.Core.ViewContracts.Data.EditableDataFields;

    public interface IProductsWithEditableDataFieldsViewModel : IDialogViewModel, IDisposable
    {
        event Action? DismissDialog;

        string? DialogTitle { get; set; }
        bool QuantityVisible { get; set; }

        List<ProductWithEditableDataFields> Products { get; }

        ProductWithEditableDataFields? SelectedProduct { get; }

        int SelectedProductIndex { get; set; }

        bool IsFirstProduct { get; }

        bool IsLastProduct { get; }

        IMvxCommand SwitchToNextProductCommand { get; }

        IMvxCommand SwitchToPreviousProductCommand { get; }

        bool Result { get; set; }

        void LinkAutoCompleteFields();
    }
}
