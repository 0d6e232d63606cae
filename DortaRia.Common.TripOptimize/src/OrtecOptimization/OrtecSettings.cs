/*
 * Fixed private constants for the environment, API version and name, key and profile. None of them
 * is exposed outside the class.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization
{
    public static class OrtecSettings
    {
        private const string Env = "test";
        private const string ApiVersion = "v1";
        private const string ApiName = "routing";
        private const string ApiKey = "YOUR_ORTEC_API_KEY";
        private const string Profile = "R-EUR-001";
    }
}
