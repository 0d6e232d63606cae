namespace DortaRia.Common.DB.Enums;

public enum CashBalanceType : byte
{
    Expense = 1,
    BankTransfer = 2,
    // The names the cash balance screen uses.
    Disbursement = Expense,
    Exchange = BankTransfer
}
