/*
 * Command with an Activate switch for GPS storage plus a tour ID and a position ID.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class StoreGps : IPpccCmd
    {
        public bool Activate { get; set; }
        public int TourId { get; set; }
        public int PosId { get; set; }
        
        public StoreGps()
        { }
    }
}
