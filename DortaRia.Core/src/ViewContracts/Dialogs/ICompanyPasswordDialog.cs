/*
 * Disposable dialog whose single ShowDialog returns no value.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface ICompanyPasswordDialog : IDisposable
    {
        void ShowDialog();
    }
}
