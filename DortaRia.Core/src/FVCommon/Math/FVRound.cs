using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.TaxRate;

namespace DortaRia.Core.FVCommon.Math
{
    /// <summary>Commercial rounding (halves away from zero) and the price and amount formulas.</summary>
    public static class FVRound
    {
        public static decimal round(decimal value, int decimals = 2) => System.Math.Round(value, decimals, MidpointRounding.AwayFromZero);

        public static double round(double value, int decimals) => System.Math.Round(value, decimals, MidpointRounding.AwayFromZero);

        /// <summary>Amount of the quantity at a price given per proMenge units, less the discount in percent.</summary>
        public static decimal calculateBetrag(decimal preis, decimal menge, decimal rabatt, decimal proMenge)
            => preis * menge / (proMenge == 0 ? 1 : proMenge) * (1 - rabatt / 100m);

        /// <summary>
        /// The price with VAT (mwSt in percent) and, when tax rates are loaded, their further taxes:
        /// a percentage on the net price, or an amount per unit for the quantity.
        /// </summary>
        public static decimal PriceWithMwStUngerundet(decimal price, decimal mwSt, decimal menge, TaxRates taxRates)
        {
            var net = price;
            foreach (var rate in taxRates?.Values ?? Enumerable.Empty<TaxRateValue>())
                net += (TaxRateType)rate.Type == TaxRateType.Percent ? price * rate.Rate / 100m : rate.Rate * menge;
            return net * (1 + mwSt / 100m);
        }
    }
}
