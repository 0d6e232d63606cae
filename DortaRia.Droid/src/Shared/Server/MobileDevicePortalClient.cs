using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using MobileDevicePortal;

namespace DortaRia.Mobile.Ppcc.Shared.Server.MobileDevicePortalWebService.Client
{
    /// <summary>
    /// Client of the mobile device portal web service. Each call is an HTTP POST to
    /// &lt;portal&gt;/&lt;method name&gt; with the arguments as a JSON object, answered by the
    /// portal's response as JSON.
    /// </summary>
    public class MobileDevicePortalClient
    {
        /// <summary>The portal used when none is given.</summary>
        public const string DefaultPortalUri = "http://127.0.0.1:5280/";

        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);
        private readonly Uri _portal;

        private MobileDevicePortalClient(Uri portal)
        {
            _portal = portal;
        }

        public static MobileDevicePortalClient ConnectToService(string portalUri)
        {
            var uri = string.IsNullOrEmpty(portalUri) ? DefaultPortalUri : portalUri.TrimEnd('/') + "/";
            return new MobileDevicePortalClient(new Uri(uri));
        }

        public ConfigurationFileResponse RequestConfigurationFile(string companyName, string companyPassword, string fileName)
        {
            return Call<ConfigurationFileResponse>("RequestConfigurationFile", new { companyName, companyPassword, fileName });
        }

        private T Call<T>(string method, object arguments)
        {
            using var http = new HttpClient();
            using var response = http.PostAsJsonAsync(new Uri(_portal, method), arguments, JsonOptions).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadFromJsonAsync<T>(JsonOptions).Result;
        }
    }
}
