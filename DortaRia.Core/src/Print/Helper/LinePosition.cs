namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// Where an entry stands on its line, in character columns: the first column, the width (0 runs
    /// to the end of the line) and the alignment within the width.
    /// </summary>
    public class LinePosition
    {
        public int Column { get; set; }
        public int Width { get; set; }
        public Alignment Direction { get; set; }
    }
}
