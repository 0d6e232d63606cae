/*
 * An article ID and name pair with a static ordering whose signature fits a
 * Comparison<MSysArticle> delegate.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    [Serializable]
    public class MSysArticle : IPpccCmdList
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public MSysArticle()
        {
        }

        public MSysArticle(string id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Null entries and null IDs sort first and compare equal to each other. Otherwise a
        /// shorter ID sorts first, so "9" comes before "10", and IDs of equal length fall back to
        /// string.CompareTo, which is culture-sensitive.
        /// </summary>
        public static int Compare(MSysArticle x, MSysArticle y)
        {
            if (x == null || x.Id == null)
            {
                if (y == null || y.Id == null)
                {
                    return 0;
                }
                return -1;
            }

            if (y == null || y.Id == null)
            {
                return 1;
            }

            int lengthComparison = x.Id.Length.CompareTo(y.Id.Length);
            if (lengthComparison != 0) return lengthComparison;
            return x.Id.CompareTo(y.Id);
        }
    }
}
