/*
 * Disposable dialog whose ShowDialog returns a plain decimal, with no null case.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IChillerTemperatureDialog : IDisposable
    {
        decimal ShowDialog();
    }
}
