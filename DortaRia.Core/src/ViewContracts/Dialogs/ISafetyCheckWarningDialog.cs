/*
 * Disposable dialog: InitDialog takes the failed SafetyCheckValue items, a
 * TerminateSafetyCheckOptions value that defaults to None and an optional terminate callback;
 * ShowDialog returns nothing.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Core.FVDB.Helper;
    using DortaRia.Core.SafetyCheck;

    public interface ISafetyCheckWarningDialog : IDisposable
    {
        void ShowDialog();

        void InitDialog(IEnumerable<SafetyCheckValue> failedItems, TerminateSafetyCheckOptions option = TerminateSafetyCheckOptions.None, Action? terminateAction = null);
    }
}
