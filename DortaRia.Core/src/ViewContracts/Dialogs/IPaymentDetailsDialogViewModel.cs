/*
 * Extends the editable-field list view model with a read-only amount due, a payment result list,
 * Done and Cancel.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using MvvmCross.Commands;
    using DortaRia.Common.DB.Enums;
    using DortaRia.Core.Data;
    using DortaRia.Core.ViewContracts.Data;

    public interface IPaymentDetailsDialogViewModel : ViewContracts.Dialogs.IEditableFieldListDialogViewModel
    {
        decimal AmountDue { get; }
        List<PaymentDetailsItem> Result { get; }
        Action? CloseDialog { get; set; }
        bool Cancelable { get; }

        /// <summary>
        /// Allowed methods come as a HashSet, so each ZKonditionenKondi value counts once;
        /// existingPaymentDetails defaults to null and cancelable defaults to true.
        /// </summary>
        void Init(HashSet<ZKonditionenKondi> allowedPaymentMethods, decimal amountDue, List<PaymentDetailsItem>? existingPaymentDetails = null, bool cancelable = true);

        void Done();
        void Cancel();
    }
}
