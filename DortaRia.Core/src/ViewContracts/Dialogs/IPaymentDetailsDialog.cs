/*
 * Dialog fragment that returns a List<PaymentDetailsItem> from ShowDialog and exposes a read-only
 * view model whose Result has that same type.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;
    using DortaRia.Core.ViewContracts.ViewModels;

    public interface IPaymentDetailsDialog : IDialogFragmentBase<List<PaymentDetailsItem>>
    {
        IPaymentDetailsDialogViewModel ViewModel { get; }
    }
}
