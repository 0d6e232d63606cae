/*
 * Holds one payment entry of a sale (method, amount and free text) and loads it from the current
 * row of an SQLReader through ISqlFillable.
 */
using System;
using System.Text;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class PaymentDetailsItem : ISqlFillable
    {
        public ZKonditionenKondi PaymentMethod { get; set; }
        public decimal Amount { get; set; }
        public string PaymentInfo { get; set; }

        public void FillData(SQLReader reader)
        {
            // The payment method is read as a byte column and cast straight to the enum.
            PaymentMethod = (ZKonditionenKondi)reader.GetByte(DBStructure.tPaymentDetails.paymentMethod);
            Amount = reader.GetDecimal(DBStructure.tPaymentDetails.amount);
            PaymentInfo = reader.GetString(DBStructure.tPaymentDetails.info);
        }
    }
}
