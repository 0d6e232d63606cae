/*
 * Disposable dialog whose ShowDialog returns a BelegTyp value.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using DortaRia.Core.FVDB.DBEnum;

    public interface IPrintSaleDialog : IDisposable
    {
        BelegTyp ShowDialog();
    }
}
