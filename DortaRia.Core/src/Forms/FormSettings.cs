/*
 * Holds device settings in static properties that SetValues overwrites all together. Screens and
 * calculations then read them without touching the database.
 */
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Forms
{
    /// <summary>Settings the screens and calculations read often, taken from the device settings at start.</summary>
    public static class FormSettings
    {
        /// <summary>
        /// Until SetValues runs, the flags are false, DippingType has its default value, and both
        /// roundings stay 2.
        /// </summary>
        public static bool NoPrinter { get; private set; }
        public static bool UseTankNummern { get; private set; }
        public static DippingType DippingType { get; private set; }
        public static bool UsingTemperature { get; private set; }
        public static bool UseBtBarLiefRech { get; private set; }

        /// <summary>Decimal places of prices.</summary>
        public static int PriceRound { get; private set; } = 2;

        /// <summary>Decimal places of values.</summary>
        public static int ValueRound { get; private set; } = 2;

        /// <summary>
        /// Replaces every value in one call without checking any of them, so a negative rounding is
        /// stored as given.
        /// </summary>
        public static void SetValues(bool noPrinter, bool useTankNummern, DippingType dippingType, bool usingTemperature,
            bool useBtBarLiefRech, int priceRound, int valueRound)
        {
            NoPrinter = noPrinter;
            UseTankNummern = useTankNummern;
            DippingType = dippingType;
            UsingTemperature = usingTemperature;
            UseBtBarLiefRech = useBtBarLiefRech;
            PriceRound = priceRound;
            ValueRound = valueRound;
        }
    }
}
