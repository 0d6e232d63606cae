/*
 * Five values, Truck1 through Trailer3, numbered 0 to 4 by their position.
 */
namespace DortaRia.Core.Compartments.Data;

public enum CompartmentDrawable
{
    Truck1,
    Truck2,
    Trailer1,
    Trailer2,
    Trailer3
}
