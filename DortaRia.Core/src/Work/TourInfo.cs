namespace DortaRia.Core.Work
{
    /// <summary>Where an article line belongs: a loading (id and position) or an order (id and entry).</summary>
    public class TourInfo
    {
        public int BeladeID { get; set; }
        public int BeladePos { get; set; }
        public int BestellID { get; set; }
        public int BestellEintrag { get; set; }

        public bool IsLoading => BeladeID > 0;

        public void SetBeladung(int beladeId, int beladePos)
        {
            BeladeID = beladeId;
            BeladePos = beladePos;
            BestellID = 0;
            BestellEintrag = 0;
        }

        public void SetBestellung(int bestellId, int bestellEintrag)
        {
            BestellID = bestellId;
            BestellEintrag = bestellEintrag;
            BeladeID = 0;
            BeladePos = 0;
        }
    }
}
