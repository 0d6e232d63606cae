using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// Splits the filled content into pages: the first page starts with the first-page header (the
    /// repeating header when there is none), every further page with the repeating header. Headers
    /// are filled per page when printed, so they can show the page number. A page is full when the
    /// next line would pass the layout's page length; length 0 gives one page.
    /// </summary>
    public class Paging
    {
        private readonly LineGroup _headerFirst;
        private readonly LineGroup _headerAlways;

        public Paging(LineGroup headerFirst, LineGroup headerAlways)
        {
            _headerFirst = headerFirst;
            _headerAlways = headerAlways;
        }

        public List<PageDefinition> PageList { get; } = new List<PageDefinition>();

        public void GeneratePages(List<LineGroup> contentBlocks, PageLayout pageLayout)
        {
            int maxRows = pageLayout?.PageLength ?? 0;
            var page = NewPage(true);

            foreach (var line in contentBlocks.Where(block => block != null).SelectMany(block => block.Lines))
            {
                // A page without content takes the line anyway, so a line longer than a page
                // cannot loop.
                if (maxRows > 0 && page.Rows + line.Rows > maxRows && page.Lines.Count > 0)
                {
                    PageList.Add(page);
                    page = NewPage(false);
                }
                page.Lines.Add(line);
                page.Rows += line.Rows;
            }

            PageList.Add(page);
        }

        private PageDefinition NewPage(bool first)
        {
            var header = first && _headerFirst != null && _headerFirst.lineDefs.Count > 0 ? _headerFirst : _headerAlways;
            return new PageDefinition { Header = header, Rows = header?.lineDefs.Sum(l => l.Rows) ?? 0 };
        }
    }

    /// <summary>The header part and the content lines of one page; Rows counts both.</summary>
    public class PageDefinition
    {
        public LineGroup Header { get; set; }
        public List<Line> Lines { get; } = new List<Line>();
        public int Rows { get; set; }
    }
}
