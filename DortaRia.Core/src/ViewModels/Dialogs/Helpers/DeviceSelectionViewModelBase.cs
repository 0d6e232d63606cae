/*
 * Backs a device-picking screen. Subclasses fill AllDevices, and every change to SearchName
 * filters that list by vehicle name, vehicle number or licence plate, sorts it by SortColumn and
 * refills the bound FreeDevices collection. Barcode scans, from the laser event or the camera
 * command, and NFC tag scans all end in ProcessScannedCode, which puts the scanned text into
 * SearchName and so drives the same filtering. Scanners are resolved in the constructor unless
 * IsTestbed is true, and Dispose unhooks and disposes the barcode scanner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewModels.Dialogs.Helpers
{
    /// <summary>
    /// Common base for mobile & tablet `VehicleSelectionViewModel` and `FixedDeviceSelectionViewModel`.
    /// The controls for these two classes are different, so the `FreeDevice` collection may be set in the subclass.
    /// </summary>
    public abstract class DeviceSelectionViewModelBase : DortaRiaBaseViewModel, IViewModelWithScanners, IViewModelWithDevices, IPlayButtonLayout
    {
        private string _column1;
        private string _column2;
        private string _column3;
        private string _searchName;
        protected DeviceSelectionColumn SortColumn { get; set; }
        /// <summary>
        /// Minimum length of SearchName before any results show; below it the list stays empty.
        /// </summary>
        protected int MinSearchCharacters { get; set; }

        public ObservableCollection<FreeDevice> FreeDevices { get; set; }

        /// <summary>
        /// Row currently selected from the FreeDevices collection
        /// </summary>
        public virtual FreeDevice CurrentlySelectedDevice { get; set; }


        /// <summary>
        /// A command for the OnItemClicked event of the HorizontalTableLayoutView control
        /// </summary>
        public abstract IMvxCommand OnItemClickedCommand { get; }

        /// <summary>
        /// A command for the OnRefreshListClicked event of the refresh button, which in turn calls RefreshDeviceList()
        /// </summary>
        public virtual IMvxCommand OnRefreshCommand => new MvxCommandWithWaitDialog(RefreshDeviceList);

        public virtual bool IsPlayButtonEnabled { get; set; }
        public abstract IMvxCommand PlayButtonClickedCommand { get; }

        protected virtual bool IsTestbed { get { return false; } }

        /// <summary>
        /// First column header for the HorizontalTableLayoutView view
        /// </summary>
        public string Column1
        {
            get { return _column1; }
            set
            {
                _column1 = value;
                RaisePropertyChanged(() => Column1);
            }
        }
        /// <summary>
        /// Second column header for the HorizontalTableLayoutView view
        /// </summary>
        public string Column2
        {
            get { return _column2; }
            set
            {
                _column2 = value;
                RaisePropertyChanged(() => Column2);
            }
        }
        /// <summary>
        /// Third column header for the HorizontalTableLayoutView view
        /// </summary>
        public string Column3
        {
            get { return _column3; }
            set
            {
                _column3 = value;
                RaisePropertyChanged(() => Column3);
            }
        }

        /// <summary>
        /// Format columns names based on the selected sorting
        /// </summary>
        protected void AssignColumnNames()
        {
            // The helper's array is read at indexes 0 to 2, so it must hold at least three names.
            string[] columnName = DeviceSelectionHelper.GetDeviceSelectionColumnName(SortColumn);
            Column1 = columnName[0];
            Column2 = columnName[1];
            Column3 = columnName[2];
        }

        public string SearchName
        {
            get { return _searchName; }
            set
            {
                _searchName = value;
                // Filtering is queued on the UI thread, since it edits the observable FreeDevices
                // collection.
                UI.RunOnUiThread(UpdateSearchResults);
                RaisePropertyChanged(() => SearchName);
            }
        }

        /// <summary>
        /// Filters all devices by the search name and sorts them by the selected column
        /// </summary>
        public virtual void UpdateSearchResults()
        {
            // The list is cleared first, so a too-short search leaves it empty rather than showing
            // stale results.
            FreeDevices?.Clear();
            bool isSearchNameEmpty = String.IsNullOrEmpty(SearchName);
            // The length check uses the untrimmed text while matching uses the trimmed text. E.g.
            // with MinSearchCharacters 3, "ab" shows nothing, while "  a" passes and matches on
            // "a". An empty search passes only when the minimum is 0, and then all devices are
            // shown.
            if ((isSearchNameEmpty ? 0 : SearchName.Length) < MinSearchCharacters) 
                return;
            List<FreeDevice> runningDevices = new List<FreeDevice>();
            if (isSearchNameEmpty)
                runningDevices.AddRange(AllDevices);
            else
            {
                var name = SearchName.Trim();
                // Each of the three fields is matched as a case-insensitive substring, and a
                // device is kept if any one of them matches.
                runningDevices = AllDevices.Where(fd => fd.VehicleName.IndexOf(name, StringComparison.OrdinalIgnoreCase) != -1
                                                       || fd.VehicleNr.IndexOf(name, StringComparison.OrdinalIgnoreCase) != -1
                                                       || fd.LicensePlate.IndexOf(name, StringComparison.OrdinalIgnoreCase) != -1)
                                                       .ToList();
            }

            runningDevices = DeviceSelectionHelper.SortFreeDevices(runningDevices, SortColumn);

            foreach (FreeDevice fd in runningDevices)
                FreeDevices?.Add(fd);
        }

        private void ProcessScannedCode(string barcode)
        {
            if (String.IsNullOrEmpty(barcode))
                return;
            // Setting the property rather than the field triggers the search and the change
            // notification.
            SearchName = barcode;
        }

        public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args)
        {
            var barcode = args.GetNfcData();
            ProcessScannedCode(barcode);
        }

        public IBarcodeScanner BarcodeScanner { get; }
        public INfcScanner NfcScanner { get; }

        protected List<FreeDevice> AllDevices = new List<FreeDevice>();

        protected DeviceSelectionViewModelBase()
        {
            // IsTestbed is virtual, so a subclass override decides this, and it is called before
            // the subclass constructor body runs.
            if (!IsTestbed)
            {
                BarcodeScanner = UI.Resolve<IBarcodeScanner>();
                if (BarcodeScanner != null)
                {
                    BarcodeScanner.Init(continueScanningEvenAfterFirstScan: true);
                    // Removing before adding keeps this instance's handler from being attached
                    // twice.
                    BarcodeScanner.OnNewBarcodeFromLaserScanner -= ProcessScannedCode;
                    BarcodeScanner.OnNewBarcodeFromLaserScanner += ProcessScannedCode;
                }

                NfcScanner = UI.Resolve<INfcScanner>();
            }
        }

        public virtual IMvxCommand ScanBarcodeCommand => new MvxCommandWithWaitDialog(ScanBarcode);

        private async void ScanBarcode()
        {
            // When no scanner was resolved, because of testbed mode or a null from Resolve, the
            // command does nothing.
            if (BarcodeScanner == null)
                return;
            string barcode = await BarcodeScanner.ScanCode();
            ProcessScannedCode(barcode);
        }

        private bool _barcodeScanningEnabled;

        public bool BarcodeScanningEnabled
        {
            get { return _barcodeScanningEnabled; }
            set
            {
                _barcodeScanningEnabled = value;
                RaisePropertyChanged(() => BarcodeScanningEnabled);
            }
        }

        public override void Dispose()
        {
            if (BarcodeScanner != null)
            {
                // The handler is detached before disposing, so the scanner keeps no reference to
                // this view model.
                BarcodeScanner.OnNewBarcodeFromLaserScanner -= ProcessScannedCode;
                BarcodeScanner.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Refreshes the list of devices.
        /// </summary>
        public virtual void RefreshDeviceList() {}
    }
}
