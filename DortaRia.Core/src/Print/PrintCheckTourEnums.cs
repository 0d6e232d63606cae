/*
 * Two three-state choices, each starting with notSelected, so a default value of either is
 * notSelected.
 */
namespace DortaRia.Core.Print
{
    public enum TourStornoState
    {
        notSelected,
        storno,
        noStorno
    }

    public enum TourPrintState
    {
        notSelected,
        printed,
        noPrinted
    }

}
