/*
 * Disposable dialog: InitDialog takes an Article and a nullable preset quantity, and ShowDialog
 * returns a nullable decimal.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using DortaRia.Core.Work;

    public interface IPresetDialog : IDisposable
    {
        void InitDialog(Article product, decimal? presetQuantity);

        decimal? ShowDialog();
    }
}
