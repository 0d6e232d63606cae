using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// The ids of a stored sale: its company, the receipt number range and number, the sale id and
    /// the print version the printer gave it.
    /// </summary>
    [Serializable]
    public class VerkaufIDBelegNr
    {
        public VerkaufIDBelegNr(Work.Firma firma, BereichsTyp bereichsTyp, int belegNr, int verkaufId)
        {
            Firma = firma;
            BereichsTyp = bereichsTyp;
            BelegNr = belegNr;
            VerkaufID = verkaufId;
        }

        public Work.Firma Firma { get; }
        public BereichsTyp BereichsTyp { get; }
        public int BelegNr { get; }
        public int VerkaufID { get; }

        /// <summary>tVerkauf.version: how often the receipt was printed.</summary>
        public int DruckVersion { get; set; }
    }

    /// <summary>The head of a stored sale (tVerkauf) as a reprint or cancellation needs it.</summary>
    public class VerkaufData
    {
        public int VerkaufID { get; set; }
        public BelegTyp Belegtyp { get; set; }
        public ZKonditionenKondi Zahlart { get; set; }
        public decimal AmountIncl { get; set; }
        public int ArticleCount { get; set; }
        public int PrintCount { get; set; }
        public int FahrerID { get; set; }
        public int TourID { get; set; }
        public int BestellID { get; set; }
        public DateTime VerkaufsDatum { get; set; }
        public bool Storno { get; set; }
    }
}
