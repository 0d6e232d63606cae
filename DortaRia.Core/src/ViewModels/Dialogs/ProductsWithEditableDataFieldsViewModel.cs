using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Walks through products one at a time to fill in their data fields. Next is refused while the
/// shown product has an invalid field; Next on the last product closes with Result true.
/// </summary>
public class ProductsWithEditableDataFieldsViewModel : DortaRiaBaseViewModel, IProductsWithEditableDataFieldsViewModel
{
    private int _selectedProductIndex;

    public event Action DismissDialog;

    public string DialogTitle { get; set; }

    public bool QuantityVisible { get; set; }

    public List<ProductWithEditableDataFields> Products { get; } = new List<ProductWithEditableDataFields>();

    public ProductWithEditableDataFields SelectedProduct =>
        _selectedProductIndex >= 0 && _selectedProductIndex < Products.Count ? Products[_selectedProductIndex] : null;

    public int SelectedProductIndex
    {
        get => _selectedProductIndex;
        set
        {
            _selectedProductIndex = value;
            RaisePropertyChanged(nameof(SelectedProductIndex));
            RaisePropertyChanged(nameof(SelectedProduct));
            RaisePropertyChanged(nameof(IsFirstProduct));
            RaisePropertyChanged(nameof(IsLastProduct));
        }
    }

    public bool IsFirstProduct => _selectedProductIndex <= 0;

    public bool IsLastProduct => _selectedProductIndex >= Products.Count - 1;

    public IMvxCommand SwitchToNextProductCommand => new MvxCommand(() =>
    {
        if (SelectedProduct != null && !SelectedProduct.DataFields.AllDataFieldsValid)
        {
            SelectedProduct.DataFields.NotifyValidityChange();
            return;
        }

        if (IsLastProduct)
        {
            Result = true;
            DismissDialog?.Invoke();
            return;
        }

        SelectedProductIndex++;
    });

    public IMvxCommand SwitchToPreviousProductCommand => new MvxCommand(() =>
    {
        if (!IsFirstProduct)
        {
            SelectedProductIndex--;
        }
    });

    public bool Result { get; set; }

    /// <summary>
    /// Auto-complete fields of all products with the same identifier suggest each other's values.
    /// </summary>
    public void LinkAutoCompleteFields()
    {
        var autoCompleteFields = Products.SelectMany(p => p.DataFields).OfType<EditableDataFieldAutoComplete>().ToList();
        foreach (var field in autoCompleteFields)
        {
            field.AllAutoCompleteFields = autoCompleteFields;
        }
    }
}
