/*
 * Classifies print options by whether an option names a single printout and whether it needs an
 * active tour.
 */
namespace DortaRia.Core.ViewContracts.Data
{
    public static class TourPrintOptionExtension
    {
        public static bool IsSingleOption(
            this TourPrintOption option) =>
            option switch
            {
                TourPrintOption.None => false,
                TourPrintOption.All => false,
                TourPrintOption.AllThatDontRequireActiveTour => false,
                _ => true
            };

        /// <summary>
        /// True when every bit of option is in AllThatDontRequireActiveTour; None has no bits, so
        /// it also yields true.
        /// </summary>
        public static bool DoesNotRequireActiveTour(
            this TourPrintOption option) =>
            TourPrintOption.AllThatDontRequireActiveTour.HasFlag(option);
    }
}
