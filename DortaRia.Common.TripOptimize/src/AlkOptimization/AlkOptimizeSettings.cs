/*
 * Process-wide, mutable endpoint settings. GetServiceAddress appends Region and DataSet as query
 * parameters to ServiceAddress, so a change here applies to every later request.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization
{
    public static class AlkOptimizeSettings
    {
        private const string DefaultServiceAddress =
            "http://pcmiler.alk.com/APIs/REST/v1.0/Service.svc/route/optimize";

        private const string DefaultDataset = "PCM_EU";
        private const string DefaultRegion = "EU";

        public static string GetServiceAddress()
        {
            // The values are inserted without URL escaping. With the defaults, the query is
            // "?region=EU&dataset=PCM_EU".
            return $"{ServiceAddress}?region={Region}&dataset={DataSet}";
        }

        public static string ServiceAddress { get; set; } = "http://pcmiler.alk.com/APIs/REST/v1.0/Service.svc/route/optimize";

        public static string DataSet { get; set; } = "PCM_EU";

        public static string Region { get; set; } = "EU";
    }
}
