/*
 * One entry in the customer contract selection list: either a real contract or the default price
 * option.
 */
using DortaRia.Core.CustomerContracts;

namespace DortaRia.Core.ViewContracts.Data
{
    public class CustomerContractSelectionItem
    {
        public CustomerContract Contract { get; set; }
        public string Unit { get; set; }
        public bool IsDefaultPriceOption { get; set; }
        public double AmountFactor { get; set; }

        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public string Currency { get; set; }

        public string QuantityWithUnit
        {
            get => Contract?.QuantityWithUnit;
        }

        public string UnitPriceWithCurrency
        {
            // A contract supplies its own formatted price. Without a contract, or if it returns
            // null, the price is built from UnitPrice, Currency, the contract's or this item's
            // unit, and AmountFactor.
            get => Contract?.UnitPriceWithCurrency ?? CustomerContractSelectionHelper.GetUnitPriceWithCurrency(UnitPrice, Currency, Contract?.Unit ?? Unit, AmountFactor); 
        }

        public override string ToString()
        {
            return $"ContractId: {Contract?.ID}, ContractNr: {Contract?.ContractNr}";
        }
    }
}
