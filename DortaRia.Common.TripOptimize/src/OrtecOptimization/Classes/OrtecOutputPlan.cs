/*
 * Wrapper around the list of planned routes.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOutputPlan
    {
        public List<OrtecRoute> routes { get; set; }
    }
}
