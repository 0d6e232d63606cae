/*
 * Disposable dialog, not a dialog fragment, that takes ArticleCheck results in Init and offers
 * only a non-blocking show and Close.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

    public interface IMeasuringSystemMissingArticlesDialog : IDisposable
    {
        void Init(IEnumerable<ArticleCheck> checkResults);

        void ShowDialogNonBlocking();

        void Close();
    }
}
