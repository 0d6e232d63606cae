/*
 * Process-wide static settings that make up the service address; a change applies to every later
 * request.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization
{
    public static class OrtecOptimizeSettings
    {
        private const string DefaultEnv = "test";
        private const string DefaultApiVersion = "v1";
        private const string DefaultApiName = "routing";
        private const string DefaultApiKey = "YOUR_ORTEC_API_KEY";
        private const string DefaultProfile = "R-EUR-001";

        public static string Env { get; set; } = DefaultEnv;
        public static string ApiVersion { get; set; } = DefaultApiVersion;
        public static string ApiName { get; set; } = DefaultApiName;
        public static string ApiKey { get; set; } = DefaultApiKey;
        public static string Profile { get; set; } = DefaultProfile;
        /// <summary>
        /// Scheme and host of the service; when null they follow from Env.
        /// </summary>
        public static string ServiceHost { get; set; }

        public static string GetServiceAddress()
        {
            return (ServiceHost ?? $"https://{Env}.orteccloudservices.com") + "/api/" +
                   $"{ApiVersion}/" +
                   $"{ApiName}" +
                   $"?key={ApiKey}" +
                   $"&profile={Profile}" +
                   $"&async=true";
        }
    }
}
