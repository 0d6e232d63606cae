/*
 * Optimization request body made of named parameters plus the request data, with the shared
 * reference and error fields.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOptimizationRequest : OrtecOptimizationBase
    {
        public List<OrtecRequestParameter> requestParameters { get; set; }
        public OrtectRequestData data { get; set; }
    }
}
