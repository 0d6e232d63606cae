/*
 * Cash balance screen: observable CashBalanceItem entries with filters and search text, a summed
 * amount with its currency, and a load call.
 */
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
    public interface ICashBalanceViewModel : IViewModel
    {
        ObservableCollection<CashBalanceItem> Items { get; set; }
        ObservableCollection<SearchFilter<CashBalanceItem>> Filters { get; set; }
        string SearchText { get; set; }
        decimal SumItems { get; }
        string Currency { get; }

        void LoadCashBalanceItems();
    }
}
