using System;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// ViewModel für ein Fragment mit der Unterstützung von Erfassung per NFC-Tag- und/oder Barcode-Scan.
    /// </summary>
    public interface IFragmentViewModelWithScanners : IViewModelWithScanners
    {
        /// <summary>
        /// Assignable action the view model invokes to close its own view.
        /// </summary>
        Action CloseView { get; set; }
    }
}
