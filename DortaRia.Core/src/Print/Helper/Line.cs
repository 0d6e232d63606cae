using System.Collections.Generic;
using System.Drawing;

namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// One filled line as it goes to the printer: its entries, or an image. Rows is the number of
    /// text rows it takes on the page.
    /// </summary>
    public class Line
    {
        public List<LineEntry> Entries { get; } = new List<LineEntry>();
        public LineImage Image { get; set; }
        public int Rows { get; set; } = 1;
    }

    public class LineEntry
    {
        public string Text { get; set; }
        public LinePosition Position { get; set; }
        public EntryFormat Format { get; set; }
    }

    /// <summary>
    /// An image of the layout: the image id (0 for none) and the fields that pick it, printed in the
    /// given size in millimetres.
    /// </summary>
    public class LineImage
    {
        public int ImageIdBase { get; set; }
        public List<string> AddFields { get; } = new List<string>();
        public SizeF SizeMm { get; set; }
    }
}
