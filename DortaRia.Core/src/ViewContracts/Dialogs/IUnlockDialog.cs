/*
 * Declares an unlock dialog that can be prepared for one of several scopes: a tour, an order, a
 * loading, an order part, a sale by evidence date and number, or admin settings. The view model
 * holds the displayed texts, date, payment code, border state and whether OK can be pressed. The
 * disposable dialog reports its outcome both as a SaleUnlockType from ShowDialog and through
 * UnlockApproved.
 */
using MvvmCross.ViewModels;
using System;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IUnlockDialogViewModel : IDialogViewModel
    {
        SaleUnlockType SaleUnlockType { get; set; }
        String InfoLabel { get; set; }
        String InfoNumber { get; set; }
        String Title { get; set; }
        DateTime Date { get; set; }
        Boolean IsOkClickable { get; set; }
        Int32 BorderState { get; set; }

        String PaymentCode { get; set; }

        void InitializeTour(Int32 tourID);
        void InitializeOrder(Int32 tourID, Int32 bestellID);
        void InitializeLoading(Int32 tourID, Int32 loadingID);
        void InitializeOrderPart(Int32 tourID, Int32 orderID, Int32 orderPartID);
        void InitializeSale(DateTime evidenceDate, Int32 evidenceNumber);
        void InitializeAdminSettings();
    }

    public interface IUnlockDialog : IDisposable
    {
        void InitTour(Int32 tourId);
        void InitOrder(Int32 tourId, Int32 orderID);
        void InitLoading(Int32 tourId, Int32 loadingID);
        void InitOrderPart(Int32 tourId, Int32 orderID, Int32 orderEntry);
        void InitSale(DateTime evidenceDate, Int32 evidencer);
        void InitAdminSettings();

        /// <summary>
        /// The title is passed at show time, not through any Init method.
        /// </summary>
        SaleUnlockType ShowDialog(String dialogTitle);
        Boolean UnlockApproved { get; }
    }
}
