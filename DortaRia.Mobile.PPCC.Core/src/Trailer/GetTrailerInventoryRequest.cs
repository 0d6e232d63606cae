/*
 * Command carrying a single trailer id, which stays settable after construction.
 */
namespace DortaRia.Mobile.Ppcc.Core.Trailer
{
    public class GetTrailerInventoryRequest : PPCC_Messages.IPpccCmd
    {
        public int TrailerId { get; set; }

        public GetTrailerInventoryRequest(int trailerId)
        {
            TrailerId = trailerId;
        }
    }
}
