/*
 * Fetches OAuth client-credentials access tokens by posting Basic-authenticated form data to a
 * token endpoint, and keeps one token and its expiry in static fields shared by the whole process.
 * GetAccessToken returns the stored token while it stays valid for at least ten more seconds.
 * Otherwise it calls GetAccessTokenAndExpireDate, then stores and returns the new pair. A later
 * call reuses the stored token whatever endpoint or credentials it passes.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DortaRia.Common.StructuredLogging;

namespace DortaRia.Common.IxvaVan.Authentication
{
    public class OktaTokenHelper
    {
        public const string DefaultOktaTokenEndPoint = "https://auth.example/oauth2/api1/v1/token";
        public const string DefaultClientId = "YOUR_CLIENT_ID";
        public const string DefaultClientSecret = "YOUR_CLIENT_SECRET";

        private static string _token;
        private static DateTime? _expireDateTimeUtc;
        private static readonly Type _classType = typeof(OktaTokenHelper);

        public static async Task<string> GetAccessToken
            (CancellationToken cancellationToken,
             string tokenEndPoint,
             string clientId,
             string clientSecret,
             IStructuredLogger logger = null)
        {
            // A null expiry compares false, so a request is made. Example: with expiry 12:00:05
            // and now 12:00:00, now plus ten seconds is 12:00:10, which is later than the expiry,
            // so a new token is fetched.
            if (_token != null && _expireDateTimeUtc >= DateTime.UtcNow.AddSeconds(10))
                return _token;

            logger?.Info(_classType, "OktaTokenHelper.GetAccessToken: requesting new access token ...");

            var (token, expireDateTimeUtc) =
                await GetAccessTokenAndExpireDate(cancellationToken, tokenEndPoint, clientId, clientSecret);

            logger?.Info(_classType, "OktaTokenHelper.GetAccessToken: new access token received");

            _token = token;
            _expireDateTimeUtc = expireDateTimeUtc;                

            return _token;
        }
        public static async Task<(string, DateTime)> GetAccessTokenAndExpireDate
            (CancellationToken cancelationToken, 
             string tokenEndPoint,
             string clientId,
             string clientSecret)
        {
            using (var client = new HttpClient())
            {
                // Basic scheme: clientId and clientSecret joined by a colon, ASCII-encoded, then
                // base64.
                var auth = Convert.ToBase64String(Encoding.ASCII.GetBytes(clientId + ":" + clientSecret));
                client.DefaultRequestHeaders.Add("Authorization", "Basic " + auth);
                var content = new StringContent("grant_type=client_credentials&scope=customScope", Encoding.UTF8, "application/x-www-form-urlencoded");
                var msg = await client.PostAsync(tokenEndPoint, content, cancelationToken);
                var responseStr = await msg.Content.ReadAsStringAsync();
                var responseObj = JsonConvert.DeserializeObject<OktaTokenResponse>(responseStr);
                // Expiry is counted from the local clock after the response arrives; expires_in
                // 3600 gives now plus one hour.
                var expireDateTimeUtc = DateTime.UtcNow.AddSeconds(responseObj.expires_in);

                return (responseObj.access_token, expireDateTimeUtc);
            }
        }
    }
}
