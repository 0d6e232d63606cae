/*
 * InitDialog stores the preset quantity, shows the product name as Info, and builds one quantity
 * field bound to Quantity through a getter and a setter, with the unit and decimal places taken
 * from the product. Each edit goes through the Quantity setter, which raises both Quantity and
 * IsOkEnabled, so the OK button follows the input.
 */
using System.Collections.ObjectModel;
using Dortaria.TextMessage;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Asks for the quantity a register is preset to for one product. OK needs a quantity above zero;
/// Cancel clears it, so the dialog then returns null.
/// </summary>
public class PresetDialogViewModel : DortaRiaBaseViewModel, IPresetDialogViewModel
{
    private decimal? _quantity;

    public ObservableCollection<EditableDataField> DataFields { get; set; } = new ObservableCollection<EditableDataField>();

    public string Info { get; set; }

    public string DialogTitle { get; set; } = TextMsgNg.PresetDialog_Title;

    public decimal? Quantity
    {
        get => _quantity;
        set
        {
            _quantity = value;
            RaisePropertyChanged(nameof(Quantity));
            // IsOkEnabled is computed, so it has to be raised with every change of Quantity.
            RaisePropertyChanged(nameof(IsOkEnabled));
        }
    }

    /// <summary>
    /// False for null as well as for zero or negative values.
    /// </summary>
    public bool IsOkEnabled => Quantity > 0;

    public void InitDialog(Article product, decimal? presetQuantity)
    {
        // Sets the backing field without notifying; RaiseAllPropertiesChanged at the end of
        // InitDialog refreshes everything once.
        _quantity = presetQuantity;
        Info = product.Bezeichnung;
        // Clearing first keeps a repeated InitDialog from stacking quantity fields.
        DataFields.Clear();
        DataFields.Add(new EditableDataField(this, nameof(Quantity), () => Quantity, value =>
        {
            // Unparsable text sets Quantity to null, which disables OK.
            Quantity = decimal.TryParse(value?.ToString(), out var quantity) ? quantity : (decimal?)null;
        })
        {
            Title = TextMsgNg.PresetDialog_Quantity,
            Unit = product.MengeEinheit,
            ValueType = product.QuantityDecimalPlaces > 0 ? DataFieldValueType.Double : DataFieldValueType.Int,
            MaxDecimalPlaces = product.QuantityDecimalPlaces,
            Editable = true
        });
        RaiseAllPropertiesChanged();
    }
}
