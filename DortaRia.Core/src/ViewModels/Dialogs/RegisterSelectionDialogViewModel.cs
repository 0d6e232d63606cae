/*
 * The constructor takes the configured measurement systems that have a device, wraps them as
 * selectable items, and reads the auto mode setting from svz. AskForAutoMode shows the toggle, and
 * AutoMode preselects auto mode. Yes depends on the register list: with exactly one register it is
 * always enabled, and with several at least one must be toggled on. The list is shown only when
 * there is more than one register. InitPayment and SetMessage fill texts after construction.
 * Gravity drop visibility is looked up from the order screen's view model each time it is read.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Asks whether the order is sent to a register and to which one. A single configured register is
/// used without choosing; with several, at least one must be picked. Where the settings ask for it,
/// the driver also chooses the automatic mode.
/// </summary>
public class RegisterSelectionDialogViewModel : DortaRiaBaseViewModel, IRegisterSelectionDialogViewModel
{
    private readonly IWorkContext _workContext;
    private bool _isAutoModeSelected;
    private string _message;

    public RegisterSelectionDialogViewModel()
    {
        // Fills _workContext, which the constructor then uses for the svz lookup.
        UI.IsWorkContextInitialized(out _workContext);
        // Systems whose device is None are left out, so they count neither for list visibility nor
        // for enabling Yes.
        RegisterCollection = Config.Settings.MeasurementSystemList.List
            .Where(r => r.Device != MeasurementSystemDevice.None)
            .Select(r => new SelectableItem<SetMeasurementSystem> { Item = r, Name = r.DisplayName, Number = r.Id, IsEnabled = true })
            .ToList();
        var autoMode = _workContext.DB.svz.GetEnum<MesssystemMode>(SvzValues.MSAutoMode);
        // For example, with AskForAutoMode the toggle is shown and starts off; with AutoMode it is
        // hidden and auto mode is on; with any other value it is hidden and off.
        IsAutoModeVisible = autoMode == MesssystemMode.AskForAutoMode;
        _isAutoModeSelected = autoMode == MesssystemMode.AutoMode;
    }

    public List<SelectableItem<SetMeasurementSystem>> RegisterCollection { get; set; }

    public bool IsAutoModeVisible { get; }

    public bool IsAutoModeSelected => _isAutoModeSelected;

    public bool IsListVisible => RegisterCollection.Count > 1;

    public bool IsAutoModeEnabled => true;

    /// <summary>
    /// For example, 0 registers gives false, 1 register gives true with or without a selection, and
    /// 3 registers with none selected gives false.
    /// </summary>
    public bool IsYesEnabled => RegisterCollection.Count == 1 || RegisterCollection.Any(r => r.IsSelected);

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    public string OptionText { get; private set; }

    public string PaymentConditionText { get; private set; }

    /// <summary>
    /// Gravity drop is offered when the order screen that asks allows it.
    /// </summary>
    public bool IsGravityDropVisible =>
        _workContext.GetViewParameterOrDefault<IOrderProductViewModel>(ViewParameterNotSerialized.OrderProductViewModel)?.IsGravityDropAllowed == true;

    public IMvxCommand OnItemClickedCommand => new MvxCommand<SelectableItem<SetMeasurementSystem>>(item =>
    {
        // Clicks toggle, so several registers can be selected at once.
        item.IsSelected = !item.IsSelected;
        RaisePropertyChanged(nameof(IsYesEnabled));
    });

    public IMvxCommand ToggleAutoModeCommand => new MvxCommand(() =>
    {
        _isAutoModeSelected = !_isAutoModeSelected;
        RaisePropertyChanged(nameof(IsAutoModeSelected));
    });

    public bool AutoAnswerYesIfPossible { get; set; }

    public void InitPayment(ZKonditionenKondi paymentDefaultOption, bool alwaysAutoPrint)
    {
        // Bankomat and Kreditkarte share the card text. Any other condition, Cheque for example,
        // falls through to the delivery-note text.
        PaymentConditionText = paymentDefaultOption switch
        {
            ZKonditionenKondi.Barverkauf => TextMsgNg.PrintSale_Cash,
            ZKonditionenKondi.Rechnung => TextMsgNg.PrintSale_Invoice,
            ZKonditionenKondi.Bankomat or ZKonditionenKondi.Kreditkarte => TextMsgNg.PrintSale_Card,
            _ => TextMsgNg.PrintSale_DeliveryNote
        };
        // Null when printing is not always automatic.
        OptionText = alwaysAutoPrint ? TextMsgNg.PrintSale_DecideAfterPrint : null;
        RaisePropertyChanged(nameof(PaymentConditionText));
        RaisePropertyChanged(nameof(OptionText));
    }

    public void SetMessage(MessageID msgId)
    {
        // The message text is looked up from the message ID, and the Message setter notifies the
        // view.
        Message = FVMsgBox.GetMessageText(msgId);
    }
}
