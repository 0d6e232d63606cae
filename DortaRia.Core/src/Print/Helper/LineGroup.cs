using System.Collections.Generic;
using DortaRia.Core.Print.Parsing;

namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// One page part of a layout: its line definitions as parsed from the layout, and the lines
    /// filled from them (once per data row for a table part).
    /// </summary>
    public class LineGroup
    {
        public LineGroup(PagePartType type)
        {
            Type = type;
        }

        public PagePartType Type { get; }
        public List<LineDef> lineDefs { get; } = new List<LineDef>();
        public List<Line> Lines { get; } = new List<Line>();
    }

    /// <summary>A layout line: fixed texts and fields at their columns, or an image.</summary>
    public class LineDef
    {
        public List<LineDefEntry> Entries { get; } = new List<LineDefEntry>();
        public IgnoreLine? Ignore { get; set; }
        public LineImage Image { get; set; }
        /// <summary>Text rows the line takes before any wrapping; an image takes its height.</summary>
        public int Rows { get; set; } = 1;
    }

    public class LineDefEntry
    {
        public LinePosition Position { get; set; }
        /// <summary>Fixed text; null for a field.</summary>
        public string Text { get; set; }
        public string Field { get; set; }
        /// <summary>Column of the part's data table the field reads, -1 when it reads a keyword.</summary>
        public int ColumnIndex { get; set; } = -1;
        /// <summary>.NET format string for numbers and dates, from the field's ":format".</summary>
        public string Format { get; set; }
    }
}
