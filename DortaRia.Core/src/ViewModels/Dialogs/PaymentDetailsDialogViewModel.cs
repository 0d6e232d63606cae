/*
 * Builds its fields in Init from the allowed payment methods: a read-only amount-due row, then a
 * cash amount field if Barverkauf is allowed, then cheque amount and cheque number fields if
 * Cheque is allowed. The field references are kept so Validate and Done can read them. These
 * fields have no value bindings, so Done reads the entered text from each field's Value. Done
 * validates first and stays open on any error; otherwise it builds Result and calls CloseDialog.
 * Cancel sets Result to null and closes. Init can run again because it clears the list and the
 * references.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Splits the amount due across cash and cheque, as far as the payment methods allow. Each amount
/// must be entered and not negative; a cheque amount needs a cheque number. Done keeps the items
/// with an amount, Cancel returns null.
/// </summary>
public class PaymentDetailsDialogViewModel : DortaRiaBaseViewModel, IPaymentDetailsDialogViewModel
{
    private EditableDataField _cashField;
    private EditableDataField _chequeField;
    private EditableDataField _chequeNumberField;

    public ObservableCollection<EditableDataField> DataFields { get; set; } = new ObservableCollection<EditableDataField>();

    public string Info { get; set; }

    public string DialogTitle { get; set; } = TextMsgNg.PaymentDetailsDialog_Title;

    public decimal AmountDue { get; private set; }

    public List<PaymentDetailsItem> Result { get; private set; }

    public Action CloseDialog { get; set; }

    public bool Cancelable { get; private set; }

    public void Init(HashSet<ZKonditionenKondi> allowedPaymentMethods, decimal amountDue, List<PaymentDetailsItem> existingPaymentDetails = null, bool cancelable = true)
    {
        AmountDue = amountDue;
        Cancelable = cancelable;
        DataFields.Clear();
        // Resets the references so that a method not allowed this time leaves no field from an
        // earlier Init for Validate and Done to read.
        _cashField = _chequeField = _chequeNumberField = null;

        DataFields.Add(new EditableDataField
        {
            Title = TextMsgNg.PaymentDetails_AmountDueField,
            Value = amountDue,
            ValueType = DataFieldValueType.Double,
            Editable = false
        });

        // Only the first existing item of each method is used to prefill the fields.
        var existingCash = existingPaymentDetails?.FirstOrDefault(p => p.PaymentMethod == ZKonditionenKondi.Barverkauf);
        var existingCheque = existingPaymentDetails?.FirstOrDefault(p => p.PaymentMethod == ZKonditionenKondi.Cheque);
        bool chequeAllowed = allowedPaymentMethods.Contains(ZKonditionenKondi.Cheque);

        if (allowedPaymentMethods.Contains(ZKonditionenKondi.Barverkauf))
        {
            // Without existing details the whole amount is proposed as cash.
            _cashField = CreateAmountField(TextMsgNg.PaymentDetails_CashAmountField,
                existingCash?.Amount ?? (existingPaymentDetails == null ? amountDue : 0m));
            DataFields.Add(_cashField);
        }

        if (chequeAllowed)
        {
            // _cashField is already set when cash is allowed, so cheque gets the full amount only
            // when cash is not offered and no details exist. For example, amountDue 50 with only
            // Cheque allowed gives cheque 50.
            _chequeField = CreateAmountField(TextMsgNg.PaymentDetails_ChequeAmountField,
                existingCheque?.Amount ?? (_cashField == null && existingPaymentDetails == null ? amountDue : 0m));
            // Prefilled with the earlier cheque's PaymentInfo, which Done writes back from this
            // field.
            _chequeNumberField = new EditableDataField
            {
                Title = TextMsgNg.PaymentDetails_ChequeNumberField,
                Value = existingCheque?.PaymentInfo,
                ValueType = DataFieldValueType.Text,
                Editable = true
            };
            DataFields.Add(_chequeField);
            DataFields.Add(_chequeNumberField);
        }
    }

    /// <summary>
    /// Amount fields allow at most two decimal places.
    /// </summary>
    private static EditableDataField CreateAmountField(string title, decimal amount) => new EditableDataField
    {
        Title = title,
        Value = amount,
        ValueType = DataFieldValueType.Double,
        MaxDecimalPlaces = 2,
        Editable = true
    };

    public void Done()
    {
        if (!Validate())
        {
            // The dialog stays open and Result stays unchanged; the validation messages are now
            // set on the fields.
            return;
        }

        var result = new List<PaymentDetailsItem>();
        // Cash is added before cheque, and only the cheque item carries a payment info (the cheque
        // number).
        AddItem(result, _cashField, ZKonditionenKondi.Barverkauf, null);
        AddItem(result, _chequeField, ZKonditionenKondi.Cheque, _chequeNumberField?.Value?.ToString());
        Result = result;
        CloseDialog?.Invoke();
    }

    public void Cancel()
    {
        Result = null;
        CloseDialog?.Invoke();
    }

    private static void AddItem(List<PaymentDetailsItem> result, EditableDataField field, ZKonditionenKondi method, string info)
    {
        // Zero amounts are left out. If every amount is 0, Result is an empty list, which is
        // different from the null that Cancel returns.
        if (field != null && ParseAmount(field) is decimal amount && amount != 0)
        {
            result.Add(new PaymentDetailsItem { PaymentMethod = method, Amount = amount, PaymentInfo = info });
        }
    }

    /// <summary>
    /// Parsed with the current culture; empty or unparsable text gives null.
    /// </summary>
    private static decimal? ParseAmount(EditableDataField field) =>
        decimal.TryParse(field.Value?.ToString(), out var amount) ? amount : (decimal?)null;

    private bool Validate()
    {
        bool valid = true;
        // Fields for methods that are not allowed are null and are skipped.
        foreach (var field in new[] { _cashField, _chequeField }.Where(f => f != null))
        {
            var amount = ParseAmount(field);
            // For example, empty text gives the must-be-entered message, -5 gives the
            // must-be-positive message, and 0 is valid.
            field.ValidationMessage = amount == null
                ? TextMsgNg.PaymentDetails_AmountFieldMustBeEntered_Message
                : amount < 0 ? TextMsgNg.PaymentDetails_AmountFieldMustBePositve_Message : null;
            field.IsValid = field.ValidationMessage == null;
            // The &= keeps checking after a failure, so every invalid field shows its message at
            // once.
            valid &= field.IsValid;
        }

        if (_chequeNumberField != null)
        {
            // _chequeField is always set together with _chequeNumberField. A null amount makes > 0
            // false, so a number is required only for a positive cheque amount; 0 needs none.
            bool numberNeeded = ParseAmount(_chequeField) > 0;
            _chequeNumberField.IsValid = !numberNeeded || !_chequeNumberField.IsValueEmpty;
            _chequeNumberField.ValidationMessage = _chequeNumberField.IsValid ? null : TextMsgNg.PaymentDetails_ChequeNumberMandatory_Message;
            valid &= _chequeNumberField.IsValid;
        }

        return valid;
    }
}
