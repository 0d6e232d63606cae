using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Model;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.Parsing
{
    /// <summary>
    /// Reads a layout (the formatLine rows of tPrinterForm, in order). Lines before the first
    /// section are page settings (see PageLayout); a line "[name]" starts the page part of that
    /// PagePartType name, and the lines up to the next section are its line definitions (see
    /// PageParts). Sections of unknown names are skipped.
    /// </summary>
    public class Parser
    {
        private static readonly Regex SectionRegex = new Regex(@"^\s*\[(?<name>[A-Za-z_]+)\]\s*$");
        private readonly Dictionary<PagePartType, List<string>> _parts = new Dictionary<PagePartType, List<string>>();

        public Parser(IEnumerable<string> formatLines, Dictionary<string, KeywordAttributes> hash)
        {
            keywordHash = hash ?? new Dictionary<string, KeywordAttributes>();
            List<string> current = null;
            bool inSection = false;

            foreach (var formatLine in formatLines)
            {
                var line = (formatLine ?? string.Empty).TrimEnd();
                var section = SectionRegex.Match(line);
                if (section.Success)
                {
                    inSection = true;
                    current = null;
                    if (Enum.TryParse(section.Groups["name"].Value, true, out PagePartType type) && type != PagePartType.unknown)
                        _parts[type] = current = new List<string>();
                }
                else if (current != null)
                    current.Add(line);
                else if (!inSection)
                    Layout.Set(line);
            }
        }

        /// <summary>Values of the fields that are not table columns, by keyword.</summary>
        public Dictionary<string, KeywordAttributes> keywordHash { get; set; }

        public PageLayout Layout { get; } = new PageLayout();

        public PageParts GetPageParts() => new PageParts(_parts);
    }
}
