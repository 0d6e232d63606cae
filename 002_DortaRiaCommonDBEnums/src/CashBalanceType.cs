namespace DortaRia.Common.DB.Enums;

public enum CashBalanceType : byte
{
    Expense = 1,
    BankTransfer = 2
}
