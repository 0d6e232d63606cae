/*
 * Lists the database's receipts, narrows them by a case-insensitive text search and by
 * per-receipt-type filters, and opens a details view for a clicked receipt. The constructor loads
 * the data and pauses the live data sender's automatic import. Close turns that import back on,
 * starts a background refresh, and disposes the view model. Both the SearchText setter and filter
 * selection changes rebuild the visible list from the cached full list. SignMultipleReceipts runs
 * in a background task: the user picks unsigned receipts, one customer signature is captured and
 * saved for each of them, the data is flagged for export, and the list is reloaded on the UI
 * thread.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using JaldeRo.Server.ReceiptSigning.Contract;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.Resources;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper.Image;
using static DortaRia.Common.MobileLogging.Log;

namespace DortaRia.Core.ViewModels
{
    public class ReceiptManagementViewModel : DortaRiaBaseViewModel, IReceiptManagementViewModel
    {
        /// <summary>
        /// Remembers whether import was allowed at construction, so Close re-enables only what this
        /// view paused.
        /// </summary>
        private readonly bool _autoImportWasAllowed;
        private string _searchText;
        /// <summary>
        /// Unfiltered cache from the database; ReceiptList is this list after search and filters
        /// are applied.
        /// </summary>
        private List<Receipt> _allReceipts;
        private readonly IWorkContext _wc;

        public string SearchText
        {
            get => _searchText;
            set { _searchText = value; RaisePropertyChanged(() => SearchText); UpdateReceiptList(); }
        }

        public IMvxCommand OnItemClickedCommand => new MvxCommand<Receipt>(OnItemClicked);

        public List<SearchFilter<Receipt>> Filters { get; set; } = new List<SearchFilter<Receipt>>();

        /// <summary>
        /// Computed, so the filter change handler raises its change notification explicitly.
        /// </summary>
        public bool AnyFilterSelected => Filters.Any(f => f.Selected);

        /// <summary>
        /// Does not refresh the list itself; it relies on the PropertyChanged handlers attached in
        /// CreateFilters.
        /// </summary>
        public IMvxCommand ClearFiltersCommand => new MvxCommand(() => Filters.ForEach(f => f.Selected = false));

        public System.Collections.ObjectModel.ObservableCollection<Receipt> ReceiptList { get; set; }

        public TourPosition Icon { get; set; }


        public ReceiptManagementViewModel()
        {
            // On an uninitialized context the constructor stops here, so ReceiptList stays null
            // and import is not paused.
            if (!UI.IsWorkContextInitialized(out _wc))
                return;

            ReceiptList = new System.Collections.ObjectModel.ObservableCollection<Receipt>();
            // ReceiptList must exist first because LoadData clears and fills it.
            LoadData();

            // Stop automatic Import while in this view to prevent problems. Resume on Close()
            _autoImportWasAllowed = _wc.DB.LiveDataSender.AutoImportAllowed;
            if (_autoImportWasAllowed)
            {
                _wc.DB.LiveDataSender.AutoImportDisabled();
            }
        }

        public void LoadData()
        {
            _allReceipts = _wc.DB.Receipt.GetAllReceipts();

            ReceiptList.Clear();

            foreach (var receipt in _allReceipts)
                ReceiptList.Add(receipt);

            // If filters already exist and one is selected, CreateFilters re-applies them through
            // its handler; otherwise the list stays unfiltered unless search text is set.
            CreateFilters();

            //Just update the background search list if the text is not empty
            if (!string.IsNullOrEmpty(SearchText))
                UpdateReceiptList();
        }

        private void UpdateReceiptList()
        {
            ReceiptList.Clear();

            // Whitespace-only text counts as empty here, so it matches every receipt.
            bool isSearchTextNotEmpty = !string.IsNullOrWhiteSpace(SearchText);

            foreach (var receipt in _allReceipts)
            {
                // Substring match on either customer name or the receipt number, so "mül" matches
                // a CustomerName1 of "Hans Müller".
                if (!isSearchTextNotEmpty || receipt.CustomerName1.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) != -1 || receipt.CustomerName2.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) != -1 || receipt.ReceiptNr.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    // Selected filters combine with OR: with two types selected, a receipt of
                    // either type passes, and with none selected every text match passes.
                    if (!Filters.Any(f => f.Selected) || Filters.Any(f => f.Selected && f.FilterFunc(receipt)))
                    {
                        ReceiptList.Add(receipt);
                    }
                }
            }
        }

        private void CreateFilters()
        {
            // With no receipts, Filters stays an empty list, so AnyFilterSelected and
            // UpdateReceiptList see no selected filter.
            if (_allReceipts == null || _allReceipts.Count < 1) return;

            var selectedFilterChangedHandler = new PropertyChangedEventHandler((sender, args) =>
            {
                RaisePropertyChanged(() => AnyFilterSelected);
                UpdateReceiptList();
            });

            // Filters are built only once, so selections survive a reload; receipt types that
            // first appear later get no filter.
            if (Filters?.Count > 0)
            {
                if (Filters.Any(f => f.Selected))
                {
                    // The handler ignores its arguments, so null args are fine here.
                    selectedFilterChangedHandler(this, null);
                }
                return;
            }

            Filters = new List<SearchFilter<Receipt>>();

            // One filter per distinct receipt type among the loaded receipts.
            foreach (var receiptType in _allReceipts.Select(r => r.ReceiptType).Distinct())
            {
                Filters.Add(new SearchFilter<Receipt>
                {
                    Label = receiptType.GetDisplayName(true),
                    FilterFunc = p => p.ReceiptType == receiptType
                });
            }

            foreach (var filter in Filters)
            {
                filter.PropertyChanged += selectedFilterChangedHandler!;
            }
        }

        private void OnItemClicked(Receipt r)
        {
            //Initialize the signature if not stored in DB
            if (r.ReceiptSignature == null)
            {
                // Loads the signature on demand and keeps it on the receipt object, so later
                // clicks skip the database.
                r.ReceiptSignature = ReceiptSigner.LoadReceiptSignature(r.SaleID, _wc.DB.getDBConnection());
            }

            // Must be set before ShowViewModel so the details view can pick up this receipt.
            _wc.ViewParametersNotSerialized[ViewParameterNotSerialized.Receipt] = r;
            UI.ShowViewModel<IReceiptDetailsViewModel>();
        }

        //Called when this view was closed
        public void Close()
        {
            // Resume automatic Import if it was allowed
            if (_autoImportWasAllowed)
            {
                _wc.DB.LiveDataSender.AutoImportEnabled();
                // Fire-and-forget: Close returns and disposes without waiting for the import.
                Task.Run(() =>
                {
                    // Import new Receipts from Server if allowed
                    _wc.DB.LiveDataSender.AutoRefreshAndImport(false);
                });
            }

            Dispose();
        }

        public void SignMultipleReceipts()
        {
            // Dialogs are shown from this background task, and list reloads are marshalled back
            // via RunOnUiThread; any exception is logged by Error.
            Task.Run(() =>
            {
                try
                {
                    // Only receipts that are not blocked, not storno and not yet signed can be
                    // chosen.
                    var notSignedReceipts = _allReceipts.Where(r => !r.IsBlocked && !r.IsStorno && !r.IsSigned).ToList();
                    if (!notSignedReceipts.Any())
                    {
                        FVMsgBox.ShowMsg(Dortaria.TextMessage.TextMsgNg.Message_NoReceipts,
                            Dortaria.TextMessage.TextMsgNg.Message_NoReceipts_Title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        UI.RunOnUiThread(() => LoadData());
                        return;
                    }

                    IListSelectionDialog<Receipt> dialog = UI.Resolve<IListSelectionDialog<Receipt>>();
                    dialog.InitDialog(notSignedReceipts, -1, null, null, true);

                    var selectedReceipts = dialog.ShowDialogMultiSelect();

                    if (selectedReceipts.Any())
                    {
                        var signatureDialog = UI.Resolve<ISignatureDialog>();
                        // The minimum pixel count and the prefilled customer name come from the
                        // first selected receipt, and one signature is then applied to all of
                        // them.
                        signatureDialog.Initialize(
                            selectedReceipts.Select(r => r.ShortInfo),
                            _wc.DB.svz.GetMinPixelSignatureCustomer(selectedReceipts.First().CustomerSignatureSettings),
                            _wc.DB.svz.SignatureUsage.IsCustomerNameRequired(),
                            selectedReceipts.First().CustomerName1);
                        // Only the signature and the e-mail are used; returning no signature
                        // cancels without saving anything.
                        var (customerSignature, receiptEmail, _) = signatureDialog.ShowDialog();
                        if (customerSignature != null)
                        {
                            //Zip the signature which is send to the server
                            var zippedCustomerSignature = SignatureHelper.Zip(customerSignature, _wc.DB.PPCCManage.Settings.ZIPPassword);

                            foreach (var receipt in selectedReceipts)
                            {
                                SignatureDb.SaveSaleEndSignature(
                                    receipt.SaleID,
                                    zippedCustomerSignature,
                                    null,
                                    receiptEmail, null, null);
                            }

                            // ResetVerkaufSKZ is called for the selected sales only after every
                            // signature has been saved.
                            _wc.DB.dbVerkauf.ResetVerkaufSKZ(selectedReceipts.Select(r => r.SaleID));
                            // Flags the new signatures so the next export picks them up.
                            _wc.TM.DataAvailableForExport = true;

                            UI.RunOnUiThread(() => LoadData());
                        }
                    }
                }
                catch (Exception e) { Error(e); }
            });
        }
    }
}
