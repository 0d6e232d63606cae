using System;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Unlock by code: the driver reads out the shown number (tour, order, loading, receipt or admin
/// request) and types the code the dispatcher gives back. The code is made by the dispatch side,
/// which is not part of this program, so no code can be checked here: every entered code is
/// refused (red border), the OK stays disabled and the result stays NotValid.
/// </summary>
public class UnlockDialogViewModel : DortaRiaBaseViewModel, IUnlockDialogViewModel
{
    private const int BorderEmpty = 1;
    private const int BorderWrongCode = 2;

    private string _paymentCode;
    private int _borderState = BorderEmpty;

    public SaleUnlockType SaleUnlockType { get; set; } = SaleUnlockType.NotValid;

    public string InfoLabel { get; set; }

    public string InfoNumber { get; set; }

    public string Title { get; set; }

    public DateTime Date { get; set; } = DateTime.Now;

    public bool IsOkClickable { get; set; }

    public int BorderState
    {
        get => _borderState;
        set => SetProperty(ref _borderState, value);
    }

    public string PaymentCode
    {
        get => _paymentCode;
        set
        {
            _paymentCode = value;
            RaisePropertyChanged(nameof(PaymentCode));
            BorderState = string.IsNullOrEmpty(value) ? BorderEmpty : BorderWrongCode;
            IsOkClickable = false;
            SaleUnlockType = SaleUnlockType.NotValid;
            RaisePropertyChanged(nameof(IsOkClickable));
        }
    }

    public void InitializeTour(int tourID) => Init(TextMsgNg.UnlockType_Tour, $"{tourID}");

    public void InitializeOrder(int tourID, int bestellID) => Init(TextMsgNg.UnlockType_Order, $"{tourID}-{bestellID}");

    public void InitializeLoading(int tourID, int loadingID) => Init(TextMsgNg.UnlockType_Loading, $"{tourID}-{loadingID}");

    public void InitializeOrderPart(int tourID, int orderID, int orderPartID) =>
        Init(TextMsgNg.UnlockType_Order, $"{tourID}-{orderID}-{orderPartID}");

    public void InitializeSale(DateTime evidenceDate, int evidenceNumber)
    {
        Date = evidenceDate;
        Init(TextMsgNg.UnlockType_Sale, $"{evidenceNumber}");
    }

    public void InitializeAdminSettings() => Init(TextMsgNg.UnlockType_AdminSettings, DateTime.Now.ToString("ddMMHHmm"));

    private void Init(string infoLabel, string infoNumber)
    {
        InfoLabel = infoLabel;
        InfoNumber = infoNumber;
        PaymentCode = null;
        RaiseAllPropertiesChanged();
    }
}
