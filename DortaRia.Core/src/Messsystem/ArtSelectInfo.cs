/*
 * Plain data holder carrying six integer IDs: ArtID, FirmenID, TourID, BeladeID, BestellID and
 * LastArtID.
 */
namespace DortaRia.Core.Messsystem
{
    public class ArtSelectInfo
    {
        public int ArtID { get; set; }

        public int FirmenID { get; set; }

        public int TourID { get; set; }

        public int BeladeID { get; set; }

        public int BestellID { get; set; }

        public int LastArtID { get; set; }
    }
}
