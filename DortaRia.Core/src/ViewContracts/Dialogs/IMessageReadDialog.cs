/*
 * Disposable dialog whose ShowDialog returns a ShortMessage that is not nullable in its signature.
 */
using System;
using DortaRia.Core.ViewContracts.ViewModels;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IMessageReadDialog : IDisposable
    {
        ShortMessage ShowDialog();
    }
}
