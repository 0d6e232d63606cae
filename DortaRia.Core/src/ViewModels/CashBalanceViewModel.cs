/*
 * Screen model for the cash balance list. LoadCashBalanceItems reads all entries, puts an opening
 * balance row first when one is set, builds one type filter per entry type present, and fills the
 * visible list. UpdateItems rebuilds the visible Items from the full list whenever the search text
 * or a filter's selection changes. Searching and filtering both apply, while the sum always covers
 * every loaded entry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using MvvmCross.Commands;

using DortaRia.Common.Extensions;
using DortaRia.Core.CashBalance;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels;

public class CashBalanceViewModel : DortaRiaBaseViewModel, ICashBalanceViewModel
{
    private List<CashBalanceItem> _allItems;

    private string _searchText;

    public ObservableCollection<CashBalanceItem> Items { get; set; }

    public ObservableCollection<SearchFilter<CashBalanceItem>> Filters { get; set; }

    public string SearchText
    {
        get => _searchText;
        set
        {
            _searchText = value;
            RaisePropertyChanged(() => SearchText);
            UpdateItems();
        }
    }

    /// <summary>
    /// Sums the full list, including any opening row, so searching or filtering never changes it.
    /// </summary>
    public decimal SumItems => _allItems.Sum(e => e.Amount);

    public string Currency { get; }

    public CashBalanceViewModel()
    {
        Items = new ObservableCollection<CashBalanceItem>();
        Filters = new ObservableCollection<SearchFilter<CashBalanceItem>>();
        Currency = UI.Resolve<IWorkContext>().DB.svz.WaehrungsBezeichnung;
    }

    public void LoadCashBalanceItems()
    {
        _allItems = CashBalanceDb.LoadCashBalance();
        var adi = FvRegistry.Resolve<ActiveDataInfo>();
        // A zero cash level adds no row. Any other value becomes a row at index 0, so it is listed
        // first and counted in the sum.
        if (adi.KassaStand != 0)
        {
            var workContext = UI.Resolve<IWorkContext>();
            _allItems.Insert(
                0,
                new CashBalanceItem
                {
                    ReceiptNr = "Start",
                    ReceiptNrLabel = null,
                    Date = workContext.LoginDateTime,
                    Type = CashBalanceVisualType.BankTransfer,
                    Amount = adi.KassaStand,
                    Currency = workContext.DB.svz.WaehrungsBezeichnung
                });

        }

        // Raised here because _allItems has just been replaced, and SumItems has no setter to
        // notify on its own.
        RaisePropertyChanged(() => SumItems);

        CreateFilters();
        UpdateItems();
    }

    private void CreateFilters()
    {
        // With no entries the method returns before Filters.Clear(), so the existing filters are
        // left as they are.
        if (_allItems == null || _allItems.Count == 0)
        {
            return;
        }

        Filters.Clear();

        // A filter is offered only for a type that occurs in the loaded entries.
        if (_allItems.Any(it => it.Type == CashBalanceVisualType.Expense))
        {
            Filters.Add(new SearchFilter<CashBalanceItem>
            {
                Label = TextMsgNg.CashBalance_filter_expense,
                FilterFunc = p => p.Type == CashBalanceVisualType.Expense
            });
        }

        if (_allItems.Any(it => it.Type == CashBalanceVisualType.PaymentReceipt))
        {
            Filters.Add(new SearchFilter<CashBalanceItem>
            {
                Label = TextMsgNg.CashBalance_filter_paymentReceipt,
                FilterFunc = p => p.Type == CashBalanceVisualType.PaymentReceipt
            });
        }

        if (_allItems.Any(it => it.Type == CashBalanceVisualType.BankTransfer))
        {
            Filters.Add(new SearchFilter<CashBalanceItem>
            {
                Label = TextMsgNg.CashBalance_filter_bankTransfer,
                FilterFunc = p => p.Type == CashBalanceVisualType.BankTransfer
            });
        }

        // Handlers go on the newly created filter objects. Toggling Selected on any of them
        // rebuilds the visible list.
        foreach (SearchFilter<CashBalanceItem> searchFilter in Filters)
        {
            searchFilter.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName.Equals(nameof(SearchFilter<CashBalanceItem>.Selected)))
                {
                    UpdateItems();
                }
            };
        }
    }

    private void UpdateItems()
    {
        Items.Clear();

        // Whitespace-only search text counts as no search, so every entry passes this step.
        bool searchTextExists = !string.IsNullOrWhiteSpace(SearchText);
        foreach (var expense in _allItems)
        {
            // A match is a case-insensitive substring, under the current culture, in either the
            // receipt number or the description.
            if (!searchTextExists || expense.ReceiptNr.IndexOf(SearchText, System.StringComparison.CurrentCultureIgnoreCase) != -1 || expense.Description.IndexOf(SearchText, System.StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                if (Filters != null)
                {
                    // Despite its name, this is true when at least one filter is selected. Filters
                    // combine with OR: with Expense and BankTransfer selected, a PaymentReceipt
                    // entry is skipped; with none selected, every search match is kept.
                    bool filterNotSelected = Filters.Any(f => f.Selected);
                    bool filterFits = Filters.Any(
                        f => f.Selected && f.FilterFunc(expense));
                    if (filterNotSelected && !filterFits)
                    {
                        continue;
                    }
                }

                Items.Add(expense);

            }
        }
    }

}
