using System;
using System.Threading.Tasks;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// Init chooses camera and/or laser scanning, and both default to on. ScanCode can yield an
    /// empty string, so test for empty before use. Laser barcodes arrive through the event after
    /// StartReceiving and stop after StopReceiving. The event argument is nullable.
    /// </summary>
    public interface IBarcodeScanner : IDisposable
    {
        /// <summary>
        /// Initialisiert den BarcodeScanner.
        /// </summary>
        void Init(Boolean enableCameraScanner = true, Boolean enableLaserScanner = true);

        /// <summary>
        /// Startet den CameraScanner. Asynchrone Methode, die den erkannten Code asynchron zurückliefert.
        /// </summary>
        /// <param name="tryInverted">Sollen auch invertierte Farben in Betracht gezogen werden? (ohne diesen Parameter deutlich höhere CPU-Last)</param>
        /// <param name="autoRotate">Darf der Barcode beim Scannen automatisch gedreht werden?</param>
        /// <returns>Der erkannte Code, oder ein leerer String.</returns>
        Task<String> ScanCode(Boolean tryInverted = true, Boolean autoRotate = true);

#nullable enable
        /// <summary>
        /// Das Event gibt es nur auf dem PDA mit Unterstützung für den LaserScanner.
        /// </summary>
        event Action<String?>? OnNewBarcodeFromLaserScanner;

        /// <summary>
        /// Startet die Empfangsbereitschaft des LaserScanners.
        /// </summary>
        void StartReceivingBarcodesFromLaserScanner();

        /// <summary>
        /// Unterbricht die Empfangsbereitschaft des LaserScanners.
        /// </summary>
        void StopReceivingBarcodesFromLaserScanner();
#nullable restore
    }
}
