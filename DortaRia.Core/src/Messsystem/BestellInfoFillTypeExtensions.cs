/*
 * Maps a nullable BestellInfoFillType to the ProductFillType used in measuring-system messages. A
 * set value maps one-to-one, while null falls back to the global RegisterOrderDataSendMode
 * setting.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    internal static class BestellInfoFillTypeExtensions
    {
        public static ProductFillType ToProductFillType(this BestellInfoFillType? bestellInfoFillType)
        {
            switch (bestellInfoFillType)
            {
                case BestellInfoFillType.NoMeasuringSystemOrder:
                    return ProductFillType.NoMeasuringSystemOrder;
                case BestellInfoFillType.OrderedQuantityOnly:
                    return ProductFillType.OrderedQuantityOnly;
                case BestellInfoFillType.QuantityAndPresetFromRegisteredQuantity:
                    return ProductFillType.QuantityAndPresetFromRegisteredQuantity;
                // Null means no per-order fill type is set, so the code breaks out of the first
                // switch and takes the type from the settings below.
                case null:
                    break;
                default:
                    // An unknown enum value is logged as an incomplete switch and mapped to
                    // NoMeasuringSystemOrder, without consulting the settings.
                    Log.ErrorSwitchIncomplete(bestellInfoFillType, bestellInfoFillType, nameof(ToProductFillType));
                    return ProductFillType.NoMeasuringSystemOrder;
            }

            switch (UI.Resolve<IWorkContext>().DB.svz.RegisterOrderDataSendMode)
            {
                case RegisterOrderDataSendMode.SendProductsAndPresets:
                    return ProductFillType.QuantityAndPresetFromRegisteredQuantity;
                case RegisterOrderDataSendMode.SendProductsWithoutPresets:
                    return ProductFillType.OrderedQuantityOnly;
                default:
                    return ProductFillType.NoMeasuringSystemOrder;
            }
        }
    }
}
