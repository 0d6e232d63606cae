/*
 * Dialog fragment whose Init takes a sequence of RegisterOrderWithStatus entries and which adds
 * Close to the base show methods.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.Generic;
    using DortaRia.Core.Messsystem;

    public interface IMeasuringSystemAddOrderResultDialog : IDialogFragmentBase
    {
        void Init(IEnumerable<RegisterOrderWithStatus> registerOrders);

        void Close();
    }
}
