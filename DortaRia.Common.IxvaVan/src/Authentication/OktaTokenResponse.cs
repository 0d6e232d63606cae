/*
 * Holds the token JSON; its property names match the response keys for deserialization.
 */
namespace DortaRia.Common.IxvaVan.Authentication
{
    public class OktaTokenResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string scope { get; set; }
    }
}
