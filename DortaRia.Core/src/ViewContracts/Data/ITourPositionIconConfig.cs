/*
 * Read-only contract for drawing one tour position's icon, pairing its letter, colour and image
 * type with the position's products and whether it comes last.
 */
using System.Collections.ObjectModel;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Data
{
    public interface ITourPositionIconConfig
    {
		TourPositionType PositionType { get; }
        string Letter { get; }
        Color Color { get; }
        int ImageType { get; }
        bool Enabled { get; }
        ObservableCollection<Product> Products { get; }
        bool IsLastPosition { get; }
    }
}
