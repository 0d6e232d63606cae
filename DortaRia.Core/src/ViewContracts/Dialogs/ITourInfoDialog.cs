/*
 * Disposable dialog with a single ShowDialog that returns nothing.
 */
namespace DortaRia.Core.ViewContracts.Dialogs;

using System;

public interface ITourInfoDialog : IDisposable
{
    void ShowDialog();
}
