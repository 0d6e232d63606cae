namespace DortaRia.Common.DB.Enums
{
    public enum IconShape
    {
        Circle = 0,
        Rectangle = 1,
        Diamond = 2,
        Octagon = 3,
        Triangle = 4,
        Hexagon = 5,
        Star = 6,
        // The names the order icon drawing uses (by the corners it draws).
        Diamante = Diamond,
        Quad = Rectangle,
        Tri = Octagon,
        Arrow = Hexagon,
        Pfeil = Star,
    }
}
