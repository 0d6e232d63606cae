using System;

namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// Page settings of a layout, from its "name=value" lines before the first section:
    /// pagelength (lines per page, 0 for an endless roll), pitch (pica or elite), charset (an
    /// EpsonLanguageCharSets name) and landscape (1 or 0).
    /// </summary>
    public class PageLayout
    {
        /// <summary>Height of a text row: six lines per inch.</summary>
        public const float RowHeightMm = 25.4f / 6;

        /// <summary>Null when the layout leaves it to the settings.</summary>
        public byte? PageLength { get; set; }
        public bool Elite { get; set; }
        public bool Landscape { get; set; }
        public EpsonLanguageCharSets? Charset { get; set; }

        internal void Set(string settingLine)
        {
            var parts = settingLine.Split(new[] { '=' }, 2);
            if (parts.Length != 2)
                return;

            var value = parts[1].Trim();
            switch (parts[0].Trim().ToLowerInvariant())
            {
                case "pagelength":
                    if (byte.TryParse(value, out var length))
                        PageLength = length;
                    break;
                case "pitch":
                    Elite = value.Equals("elite", StringComparison.OrdinalIgnoreCase);
                    break;
                case "charset":
                    if (Enum.TryParse(value, true, out EpsonLanguageCharSets charset))
                        Charset = charset;
                    break;
                case "landscape":
                    Landscape = value == "1";
                    break;
            }
        }
    }
}
