/*
 * Command carrying an optional list of trailer ids that can only be set through the constructor.
 */
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Mobile.Ppcc.Core.Trailer
{
    public class GetTrailerStatesRequest : PPCC_Messages.IPpccCmd
    {
        public List<int> TrailerIds { get; }

        /// <summary>
        /// This constructor leaves TrailerIds null, and it cannot be set later.
        /// </summary>
        public GetTrailerStatesRequest() { }
        public GetTrailerStatesRequest(List<int> trailerIds)
        {
            TrailerIds = trailerIds;
        }
    }
}
