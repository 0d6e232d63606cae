/*
 * Disposable dialog with three ShowDialog overloads; only the one that takes a position and a text
 * returns a string.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface INewProductTextDialog : IDisposable
    {
        void ShowDialog();

        void ShowDialog(int pos);

        string ShowDialog(int pos, string txt);
    }
}
