using MvvmCross.Commands;
using System;
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// Das ViewModel für Fragmente, die nur mit der Liste von allen verfügbaren/zugewiesenen Geräten (NFC, TagTranses) etwas anfangen können.
    /// </summary>
    public interface IViewModelWithDevices : IPlayButtonLayout
    {
        /// <summary>
        /// Settable, so the whole list can be replaced, for example on RefreshDeviceList.
        /// </summary>
        ObservableCollection<FreeDevice> FreeDevices { get; set; }
        FreeDevice CurrentlySelectedDevice { get; set; }

        IMvxCommand OnItemClickedCommand { get; }

        String Column1 { get; set; }
        String Column2 { get; set; }
        String Column3 { get; set; }
        String SearchName { get; set; }

        void RefreshDeviceList();

        IMvxCommand OnRefreshCommand { get; }
        /// <summary>
        /// Scanning can be disabled, and BarcodeScanningEnabled tells whether ScanBarcodeCommand
        /// should be offered.
        /// </summary>
        IMvxCommand ScanBarcodeCommand { get; }
        Boolean BarcodeScanningEnabled { get; }
    }
}
