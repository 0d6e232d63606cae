/*
 * Decides from the SVZ settings whether prices are hidden on screen and on printouts and whether
 * quick editing is on. It also maps safety groups to the flag values of a setting. A missing SVZ
 * counts as never hiding prices, and the delivery-note case relies on OnlyDeliveryNote. The screen
 * check takes the payment modes as a delegate, so they are fetched only when that case applies,
 * and printouts never hide prices under AlwaysOnScreenNeverOnPrintOut. A group is first converted
 * with ConvertToSafetyGroupFlag and then tested with HasFlagOrAll against the configured flags.
 */
using System;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.FVDB.SVZ
{
    public static class SvzHelpers
    {
        /// <summary>Prices are hidden on screen always, or for sales with a delivery note only.</summary>
        public static bool HidePricesForDisplay(SVZ svz, Func<Helper.PaymentModes> paymentMode)
        {
            switch (svz?.HidePrices ?? HidePrices.Never)
            {
                case HidePrices.AlwaysOnScreenNeverOnPrintOut:
                    return true;
                case HidePrices.WhenOnlyDeliveryNoteAllowed:
                    return OnlyDeliveryNote(paymentMode());
                default:
                    return false;
            }
        }

        /// <summary>Printouts leave prices off only for delivery-note sales when that setting is on.</summary>
        public static bool HidePricesForPrinting(SVZ svz, Helper.PaymentModes paymentMode) =>
            svz?.HidePrices == HidePrices.WhenOnlyDeliveryNoteAllowed && OnlyDeliveryNote(paymentMode);

        /// <summary>The condition allows delivery notes and nothing else.</summary>
        private static bool OnlyDeliveryNote(Helper.PaymentModes modes) =>
            modes != null && modes.Kondis.Count == 1 && modes.HasKondi(ZKonditionenKondi.Lieferschein);

        /// <summary>
        /// A missing SVZ means quick editing is off.
        /// </summary>
        public static bool IsQuickEditEnabled(SVZ svz) => svz != null && svz.GetBool(SvzValues.quickEditOrder);
    }

    public static class SafetyGroupFlagsHelper
    {
        public static SafetyGroupFlags ConvertToSafetyGroupFlag(SafetyGroup group)
        {
            switch (group)
            {
                case SafetyGroup.Login: return SafetyGroupFlags.Login;
                // Customer and Order share one flag, as do OrderItem and SaleProduct, so a setting
                // for one of them also holds for the other.
                case SafetyGroup.Customer:
                case SafetyGroup.Order: return SafetyGroupFlags.OrderOrCustomer;
                case SafetyGroup.OrderItem:
                case SafetyGroup.SaleProduct: return SafetyGroupFlags.OrderItemOrSaleProduct;
                case SafetyGroup.LoadingAdditionalFields: return SafetyGroupFlags.LoadingAdditionalFields;
                case SafetyGroup.TripClose: return SafetyGroupFlags.TripClose;
                case SafetyGroup.Route: return SafetyGroupFlags.Route;
                case SafetyGroup.TripItemClose: return SafetyGroupFlags.TripItemClose;
                case SafetyGroup.StockReconciliation: return SafetyGroupFlags.StockReconciliation;
                case SafetyGroup.Logout: return SafetyGroupFlags.Logout;
                case SafetyGroup.VehicleInspection: return SafetyGroupFlags.VehicleInspection;
                case SafetyGroup.LoadingProduct: return SafetyGroupFlags.LoadingProduct;
                // Groups without a flag of their own map to None, which HasFlagOrAll accepts only
                // when the All flag is set.
                default: return SafetyGroupFlags.None;
            }
        }

        /// <summary>The setting holds for the group, or for all groups.</summary>
        public static bool HasFlagOrAll(this SafetyGroupFlags flags, SafetyGroupFlags flag) =>
            flags.HasFlag(SafetyGroupFlags.All) || (flag != SafetyGroupFlags.None && flags.HasFlag(flag));
    }
}
