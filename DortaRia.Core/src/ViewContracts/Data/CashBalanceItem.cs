/*
 * Represents one row of the cash balance list, filled from an SQL reader row that holds either a
 * cash balance record or a payment receipt sale line. FillData tells the two apart by checking for
 * the cash balance receipt number column, then sets the number, date, type, description and info.
 * Amount is read from the database only in the first case. Amount is reported as the sum of
 * PaymentDetails whenever that list has entries, and as the stored value otherwise. After either
 * branch, Currency is taken from the work context's database settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.CashBalance;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.ViewContracts.Data
{

    public class CashBalanceItem : ISqlFillable
    {
        public CashBalanceVisualType Type { get; set; }

        /// <summary>
        /// Returns the icon glyph letter for the type; any type other than Expense or
        /// PaymentReceipt gets the transfer glyph.
        /// </summary>
        public string IconLabel
        {
            get
            {
                switch (Type)
                {
                    case CashBalanceVisualType.Expense:
                        return "p"; // Auszahlung
                    case CashBalanceVisualType.PaymentReceipt:
                        return "q"; // Einzahlung
                    default:
                        return "y"; // Überweisung
                }
            }
        }

        public string ReceiptNr { get; set; }

        public string ReceiptNrLabel { get; set; } = "Nr.:";

        /// <summary>
        /// With the default label and ReceiptNr "42", this yields "Nr.: 42"; a null or empty label
        /// yields the bare number.
        /// </summary>
        public string ReceiptNrWithLabel
        {
            get
            {
                if (string.IsNullOrEmpty(ReceiptNrLabel))
                    return ReceiptNr;

                return ReceiptNrLabel + " " + ReceiptNr;
            }
        }

        public DateTime Date { get; set; }

        public string Description { get; set; }

        private decimal _amount;
        public decimal Amount
        {
            get
            {
                // A non-empty PaymentDetails list overrides the stored amount, so a value set
                // through the setter is ignored while details exist. A null or empty list falls
                // back to the stored value.
                if (PaymentDetails?.Any() == true)
                    return PaymentDetails.Sum(p => p.Amount);
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }

        public string Currency { get; set; }

        public string Info { get; set; }

        public List<PaymentDetailsItem> PaymentDetails
        {
            get;
            set;
        }

        public void FillData(SQLReader reader)
        {
            if (reader.ContainsColumn(DBStructure.tCashBalance.receiptNr))
            {
                ReceiptNr = reader.GetString(DBStructure.tCashBalance.receiptNr, "");
                Date = reader.GetDateTime(DBStructure.tCashBalance.deviceDate, DateTime.MinValue);
                Amount = reader.GetDecimal(DBStructure.tCashBalance.amount, 0.0m);

                // Only the stored Expense type maps to the Expense visual type; every other stored
                // type becomes BankTransfer.
                var cbType = (Common.DB.Enums.CashBalanceType)reader.GetByte(DBStructure.tCashBalance.type, 0);
                Type = cbType == Common.DB.Enums.CashBalanceType.Expense
                     ? CashBalanceVisualType.Expense
                     : CashBalanceVisualType.BankTransfer;

                // A null definition name falls back to a localized filter label chosen by the
                // visual type just set.
                if (!reader.IsDBNull(DBStructure.tCashBalanceDef.name))
                    Description = reader.GetString(DBStructure.tCashBalanceDef.name, "");
                else Description = Type == CashBalanceVisualType.Expense
                                 ? Dortaria.TextMessage.TextMsgNg.CashBalance_filter_expense
                                 : Dortaria.TextMessage.TextMsgNg.CashBalance_filter_bankTransfer;

                Info = reader.GetString(DBStructure.tCashBalance.info, "");
            }
            else
            {
                // Einzahlungsbelegen

                ReceiptNr = reader.GetInt32(DBStructure.tVerkauf.Belegnr, 0).ToString();
                Date = reader.GetDateTime(DBStructure.tVerkauf.Verkaufsdatum, DateTime.MinValue);
                Description = $"{reader.GetString(DBStructure.tVerkauflinie.Text, "")} - {reader.GetString(DBStructure.tKunde.Name1, "")}";
                // Payment receipts always get the PaymentReceipt type. Amount is not assigned in
                // this branch, so it keeps its previous value unless PaymentDetails are supplied.
                Type = CashBalanceVisualType.PaymentReceipt;
                Info = reader.GetString(CashBalanceDb.tVerkaufliniePaymentReceiptText.Text, "");
            }
            // Resolved on every fill, so each row reads the currency name from the current work
            // context.
            Currency = UI.Resolve<IWorkContext>().DB.svz.WaehrungsBezeichnung;
        }
    }
}
