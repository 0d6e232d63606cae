/*
 * Collects one flushing step through three editable fields and turns it into a SpuelungsInfo.
 * InitDialog fills the From list and selects its first entry. Selecting a From product reloads the
 * To list from the product's transformation articles and preselects the first one, so changing
 * From always resets To. Each setter of the three fields recomputes IsOkEnabled. Store reads only
 * that flag, so it must run after the fields hold their final values; when the flag is false it
 * leaves FlushInfo null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// One flushing step: the product flushed out (From), the product it is booked to (To, from the
/// From product's transformations) and the flushed quantity. OK needs all three; Store builds
/// FlushInfo from them.
/// </summary>
public class FlushDialogViewModel : DortaRiaBaseViewModel, IFlushDialogViewModel
{
    private ArtikelDB.ArtInfo _fromArticle;
    /// <summary>
    /// UmwandelArtikel is a value type here (Store reads .Value), so null means no target is
    /// chosen.
    /// </summary>
    private UmwandelArtikel? _toArticle;
    private decimal? _amount;
    /// <summary>
    /// Kept only so Store can copy it into FlushInfo.
    /// </summary>
    private SpuelMode _mode;
    private bool _isOkEnabled;
    private readonly EditableDataField _amountField;

    public ObservableCollection<EditableDataField> DataFields { get; set; } = new ObservableCollection<EditableDataField>();

    public string Info { get; set; }

    public string DialogTitle { get; set; } = TextMsgNg.FlushDialog_Title;

    public List<ArtikelDB.ArtInfo> ArtInfoListFrom { get; set; } = new List<ArtikelDB.ArtInfo>();

    public List<UmwandelArtikel> ArtInfoListTo { get; set; } = new List<UmwandelArtikel>();

    public EditableDataFieldSettingsCombobox From { get; }

    public EditableDataFieldSettingsCombobox To { get; }

    public SpuelungsInfo FlushInfo { get; set; }

    public bool IsOkEnabled
    {
        get => _isOkEnabled;
        set => SetProperty(ref _isOkEnabled, value);
    }

    public FlushDialogViewModel()
    {
        // A UI selection goes through SelectFrom, so picking another From product reloads the To
        // list. A value that is not an ArtInfo turns into null, which clears From and empties To.
        From = new EditableDataFieldSettingsCombobox(this, nameof(From), () => _fromArticle, value => SelectFrom(value as ArtikelDB.ArtInfo))
        {
            Title = TextMsgNg.FlushDialog_From,
            Editable = true
        };
        To = new EditableDataFieldSettingsCombobox(this, nameof(To), () => _toArticle, value =>
        {
            // A value that is not an UmwandelArtikel becomes null, which disables OK.
            _toArticle = value as UmwandelArtikel?;
            UpdateOkEnabled();
        })
        {
            Title = TextMsgNg.FlushDialog_To,
            Editable = true
        };
        _amountField = new EditableDataField(this, null, () => _amount, value =>
        {
            // Parsing uses the current culture, so the decimal separator follows the device
            // settings. Empty or unparsable text leaves _amount null, which keeps OK disabled.
            _amount = decimal.TryParse(value?.ToString(), out var amount) ? amount : (decimal?)null;
            UpdateOkEnabled();
        })
        {
            Title = TextMsgNg.FlushDialog_FlushAmount,
            ValueType = DataFieldValueType.Double,
            Editable = true
        };
        // The field list is built only once here; InitDialog changes only the combobox values and
        // selections.
        DataFields.Add(From);
        DataFields.Add(To);
        DataFields.Add(_amountField);
    }

    public void InitDialog(List<ArtikelDB.ArtInfo> selectList, SpuelMode mode)
    {
        _mode = mode;
        // With an empty selectList, SelectFrom(null) leaves both lists empty and OK disabled.
        ArtInfoListFrom = selectList;
        From.ComboboxValues = selectList.Cast<object>().ToArray();
        SelectFrom(selectList.FirstOrDefault());
    }

    private void SelectFrom(ArtikelDB.ArtInfo from)
    {
        _fromArticle = from;
        // A new ArtikelDB is created on every selection, so the targets are read again each time
        // From changes.
        ArtInfoListTo = from == null ? new List<UmwandelArtikel>() : new ArtikelDB().GetUmwandelArtikel(from.ID);
        To.ComboboxValues = ArtInfoListTo.Cast<object>().ToArray();
        // The first target is preselected, so a product with at least one transformation needs
        // only an amount before OK is enabled.
        _toArticle = ArtInfoListTo.Count > 0 ? ArtInfoListTo[0] : (UmwandelArtikel?)null;
        // Both properties are raised so the view refreshes From and the reset To.
        RaisePropertyChanged(nameof(From));
        RaisePropertyChanged(nameof(To));
        UpdateOkEnabled();
    }

    private void UpdateOkEnabled()
    {
        // The lifted comparison _amount > 0 is false for null, so a missing amount, 0 or -1 keeps
        // OK disabled, while 0.5 enables it.
        IsOkEnabled = _fromArticle != null && _toArticle != null && _amount > 0;
    }

    public void Store()
    {
        // The flag is true only when all three values are set, so the .ID and .Value reads below
        // cannot meet null.
        if (!IsOkEnabled)
        {
            FlushInfo = null;
            return;
        }

        FlushInfo = new SpuelungsInfo
        {
            Mode = _mode,
            FromArtID = _fromArticle.ID,
            ToArtID = _toArticle.Value.NewArtID,
            Menge = _amount.Value
        };
    }
}
