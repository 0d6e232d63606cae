using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// A delivery a register reported for an order line: the article and register quantity, the
    /// stored measuring data it came from, and the zero receipt that belongs to it.
    /// </summary>
    public class TourMSData
    {
        /// <summary>Order entry the delivery belongs to; 0 for an unplanned delivery.</summary>
        public int Eintrag { get; set; }
        public int ArtID { get; set; }
        /// <summary>Article flushed from; above 0 marks a flushing.</summary>
        public int ArtIDVon { get; set; }
        public decimal MSMenge { get; set; }
        public decimal Amount => MSMenge;
        public int MSProductID { get; set; }
        public string ReceiptID { get; set; }
        public int MessDatenID { get; set; }
        public int MessDatenEintrag { get; set; }
        public MessdatendetailsTyp MessdatenDetailsTyp { get; set; }
        public int RegisterId { get; set; }
        public Guid? TourPositionCorrelationId { get; set; }
        public TourMSData NullBeleg { get; set; }
    }
}
