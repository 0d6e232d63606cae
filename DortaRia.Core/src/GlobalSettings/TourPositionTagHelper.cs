using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core.GlobalSettings
{
    /// <summary>Tags a tour position shows for the payment its customer's condition allows.</summary>
    public static class TourPositionTagHelper
    {
        private static readonly ZKonditionenKondi[] CardKondis =
            { ZKonditionenKondi.Bankomat, ZKonditionenKondi.Kreditkarte, ZKonditionenKondi.BargeldLosEcKarten };

        /// <summary>CashOnly when the condition allows only cash, BankCardOnly when only cards; else None.</summary>
        public static TourPositionTag GetPaymentTag(PaymentModes paymentModes)
        {
            var kondis = paymentModes?.Kondis;
            if (kondis == null || kondis.Count == 0)
                return TourPositionTag.None;
            if (kondis.All(k => k == ZKonditionenKondi.Barverkauf || k == ZKonditionenKondi.temporaryCash))
                return TourPositionTag.CashOnly;
            if (kondis.All(k => CardKondis.Contains(k)))
                return TourPositionTag.BankCardOnly;
            return TourPositionTag.None;
        }
    }
}
