namespace DortaRia.Core.Work
{
    /// <summary>A line of the sale being entered: its article and, for spray-fill products, the bulk quantity.</summary>
    public class VerkTempLine
    {
        public VerkTempLine(Article article)
        {
            this.article = article;
        }

        public Article article { get; set; }

        public decimal SprayFillBulkQuantity { get; set; }

        public bool AllowDecimalInput => article?.QuantityAllowsDecimalInput ?? false;
    }
}
