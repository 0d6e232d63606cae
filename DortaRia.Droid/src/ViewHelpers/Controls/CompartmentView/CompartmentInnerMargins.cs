/*
 * Computes the pixel margins inside a compartment view from the screen density, with a wider left
 * margin for the first compartment in a holder.
 */
namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView;

internal struct CompartmentInnerMargins
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;

    public const int MarginTop = 39;
    public const int MarginRight = 9;
    public const int MarginBottom = 14;

    public static CompartmentInnerMargins GetMarginsForDensity(float density, bool firstCompartmentInHolder)
    {
        var margins = new CompartmentInnerMargins();

        bool hasDecimalPlaces = (density % 1) > 0;

        // Phone with 1.44 density
        if (density > 1.3 && density < 1.5)
        {
            margins.Left = firstCompartmentInHolder ? 12 : 1;
            margins.Top = 51;
            margins.Right = 12;
            margins.Bottom = 19;
        }
        else
        {
            // Fractional densities round the scaled values by adding 0.5 and add 2 to the bottom.
            // Density 2 gives top 78, right 18, bottom 28 + 1 = 29, and left 18 if first, else 0.
            // Density 2.5 gives top 98, right 23, bottom 37, and left 23 or 1.
            margins.Top = (int)(hasDecimalPlaces ? (density * MarginTop) + 0.5 : density * MarginTop);
            margins.Right = (int)(hasDecimalPlaces ? (density * MarginRight) + 0.5 : density * MarginRight);
            margins.Bottom = (int)(hasDecimalPlaces ? (density * MarginBottom) + 2 : (density * MarginBottom) + (density - 1));
            margins.Left = firstCompartmentInHolder ? margins.Right : hasDecimalPlaces ? 1 : 0;
        }

        return margins;
    }


}
