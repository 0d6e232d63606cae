using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Parsing;

namespace DortaRia.Core.Print.Model
{
    /// <summary>
    /// The page parts of a layout. A line definition is text with fields, one after the other:
    /// {Name,10} takes 10 columns, right aligned, {Name,-10} left aligned and {Name,^10} centred;
    /// {Name} takes the length of its value. ":format" after it gives a .NET number or date format,
    /// e.g. {Amount,10:0.00}. A first character "?" leaves the line out when all its fields are
    /// empty, "!" when any field has a value. "#image id[,field...] WxH" prints an image of W by H
    /// millimetres: the image with that id, or the one the document picks by the fields.
    /// </summary>
    public class PageParts
    {
        private static readonly Regex FieldRegex = new Regex(@"\{(?<name>[^{},:]+)(,(?<align>[-^]?)(?<width>\d+))?(:(?<format>[^{}]*))?\}");
        private static readonly Regex ImageRegex = new Regex(@"^#image\s+(?<id>\d+)(?<fields>(,[^,\s]+)*)\s+(?<w>[\d.]+)x(?<h>[\d.]+)\s*$", RegexOptions.IgnoreCase);
        private readonly Dictionary<PagePartType, List<string>> _parts;

        public PageParts(Dictionary<PagePartType, List<string>> parts)
        {
            _parts = parts;
        }

        /// <summary>
        /// The line definitions of the part; an empty group when the layout has no such part.
        /// Fields naming a column of the table (by name or number) read that column of each row.
        /// </summary>
        public LineGroup Parse(PagePartType type, DataTable table = null)
        {
            var group = new LineGroup(type);
            if (!_parts.TryGetValue(type, out var lines))
                return group;

            foreach (var line in lines)
                group.lineDefs.Add(ParseLine(line, table));

            return group;
        }

        private static LineDef ParseLine(string line, DataTable table)
        {
            var lineDef = new LineDef();

            var image = ImageRegex.Match(line);
            if (image.Success)
            {
                lineDef.Image = new LineImage { ImageIdBase = int.Parse(image.Groups["id"].Value) };
                lineDef.Image.AddFields.AddRange(image.Groups["fields"].Value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
                lineDef.Image.SizeMm = new SizeF(float.Parse(image.Groups["w"].Value, CultureInfo.InvariantCulture),
                    float.Parse(image.Groups["h"].Value, CultureInfo.InvariantCulture));
                lineDef.Rows = (int)System.Math.Ceiling(lineDef.Image.SizeMm.Height / PageLayout.RowHeightMm);
                return lineDef;
            }

            if (line.StartsWith("?") || line.StartsWith("!"))
            {
                lineDef.Ignore = line[0] == '?' ? IgnoreLine.IfEmpty : IgnoreLine.IfNotEmpty;
                line = line.Substring(1);
            }

            // Columns count as if every field without a width were empty; filling shifts what
            // follows such a field by the length of its value.
            int textStart = 0, column = 0;
            foreach (Match field in FieldRegex.Matches(line))
            {
                column = AddText(lineDef, line.Substring(textStart, field.Index - textStart), column);
                textStart = field.Index + field.Length;

                var name = field.Groups["name"].Value.Trim();
                var align = field.Groups["align"].Value;
                int width = field.Groups["width"].Success ? int.Parse(field.Groups["width"].Value) : 0;
                lineDef.Entries.Add(new LineDefEntry
                {
                    Field = name,
                    Format = field.Groups["format"].Success ? field.Groups["format"].Value : null,
                    ColumnIndex = ColumnIndexOf(table, name),
                    Position = new LinePosition
                    {
                        Column = column,
                        Width = width,
                        Direction = width == 0 || align == "-" ? Alignment.Left : align == "^" ? Alignment.Center : Alignment.Right
                    }
                });
                column += width;
            }
            AddText(lineDef, line.Substring(textStart), column);

            return lineDef;
        }

        /// <summary>Adds the text (leading blanks only move it); returns the column after it.</summary>
        private static int AddText(LineDef lineDef, string text, int column)
        {
            var trimmed = text.TrimStart();
            if (trimmed.Length > 0)
            {
                lineDef.Entries.Add(new LineDefEntry
                {
                    Text = trimmed,
                    Position = new LinePosition { Column = column + text.Length - trimmed.Length, Width = trimmed.Length }
                });
            }
            return column + text.Length;
        }

        internal static int ColumnIndexOf(DataTable table, string name)
        {
            if (table == null)
                return -1;
            if (table.Columns.Contains(name))
                return table.Columns[name].Ordinal;
            return int.TryParse(name, out var index) && index >= 0 && index < table.Columns.Count ? index : -1;
        }
    }
}
