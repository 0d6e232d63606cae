/*
 * Disposable dialog that returns a DialogResult from ShowDialog and reports its visibility through
 * IsVisible.
 */
using System;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IDialogWithResult : IDisposable
    {
        DialogResult ShowDialog();

        bool IsVisible();
    }
}
