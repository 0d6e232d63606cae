/*
 * Chooses the print/sale option icon resource from the option's receipt type and whether it is
 * enabled. Each supported type has an active and an inactive drawable, and the Enabled flag picks
 * between them, so a disabled option keeps its type's icon in the inactive look.
 */
using System;
using MvvmCross.Converters;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Converter
{
    public class PrintSaleIconValueConverter : MvxValueConverter<PrintSaleOption.IconStatusInfo, int>
    {
        protected override int Convert(
            PrintSaleOption.IconStatusInfo value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            switch (value.SaleOptionType)
            {
                case BelegTyp.Bar:
                    // Example: a cash option with Enabled false maps to printsale_cash_inactive,
                    // and with Enabled true to printsale_cash_active.
                    return value.Enabled
                        ? Mobile.Ppcc.Resource.Drawable.printsale_cash_active
                        : Mobile.Ppcc.Resource.Drawable.printsale_cash_inactive;

                case BelegTyp.EC_Automat:
                    return value.Enabled
                        ? Mobile.Ppcc.Resource.Drawable.printsale_bankcard_active
                        : Mobile.Ppcc.Resource.Drawable.printsale_bankcard_inactive;

                case BelegTyp.Rechnung:
                    return value.Enabled
                        ? Mobile.Ppcc.Resource.Drawable.printsale_bill_active
                        : Mobile.Ppcc.Resource.Drawable.printsale_bill_inactive;

                case BelegTyp.Lieferschein:
                    return (value.Enabled
                                ? Mobile.Ppcc.Resource.Drawable.printsale_delivery_note_active
                                : Mobile.Ppcc.Resource.Drawable.printsale_delivery_note_inactive);

                case BelegTyp.DecideAfterPrint:
                    return value.Enabled
                        ? Mobile.Ppcc.Resource.Drawable.printsale_decideafterprint_active
                        : Mobile.Ppcc.Resource.Drawable.printsale_decideafterprint_inactive;

                // Any receipt type outside these five cases throws ArgumentException naming the
                // type, so each further type bound here needs its own pair of drawables in this
                // switch.
                default:
                    throw new ArgumentException("Sale option type not supported (no icon available): " +
                        value.SaleOptionType.ToString());
            }
        }
    }
}
