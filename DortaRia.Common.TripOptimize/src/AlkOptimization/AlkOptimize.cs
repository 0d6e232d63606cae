/*
 * Sends a route optimization request as JSON over HTTP POST and turns the JSON reply into an
 * AlkResponse. The typed overloads serialize an AlkRequest first, and the string overload forwards
 * raw JSON. Both end in SendRequestAsync, which builds the URL from AlkOptimizeSettings and writes
 * the body. It then reads the reply through GetResponseAsync and GetStringAsync. An HTTP error
 * reply that carries a body is parsed like a success.
 */
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DortaRia.Common.TripOptimize.AlkOptimization.Classes;

namespace DortaRia.Common.TripOptimize.AlkOptimization
{
    public class AlkOptimize
    {
        public static Task<AlkResponse> OptimizeAsync(string requestJson)
        {
            return SendRequestAsync(requestJson);
        }

        public static Task<AlkResponse> OptimizeAsync(AlkRequest request)
        {
            return OptimizeAsync(request, default(CancellationToken));
        }

        public static async Task<AlkResponse> OptimizeAsync(
            AlkRequest request,
            CancellationToken cancellationToken)
        {
            // NullValueHandling.Ignore drops every unset nullable option, so only the fields the
            // caller filled in reach the service. InvariantCulture keeps numbers with a dot as the
            // decimal separator.
            var requestJson = JsonConvert.SerializeObject(
                request,
                new JsonSerializerSettings
                {
                    Formatting = Formatting.None,
                    Culture = CultureInfo.InvariantCulture,
                    NullValueHandling = NullValueHandling.Ignore
                });

            return await SendRequestAsync(requestJson);
        }

        private static async Task<AlkResponse> SendRequestAsync(
            string requestJson)
        {
            var request = (HttpWebRequest) WebRequest.Create(AlkOptimizeSettings.GetServiceAddress());
            request.Method = "POST";
            request.Headers["Authorization"] = "YOUR_ALK_API_KEY";

            var byteArray = Encoding.UTF8.GetBytes(requestJson);
            // Headers must be set before GetRequestStreamAsync, because HttpWebRequest rejects
            // header changes once the body has been opened.
            request.ContentType = "application/json";
            // Disposing the stream finishes the body, and it has to be closed before
            // GetResponseAsync asks for the reply.
            using (var stream = await request.GetRequestStreamAsync())
            {
                await stream.WriteAsync(byteArray, 0, byteArray.Length);
                await stream.FlushAsync();
            }
            string responseJson;
            try
            {
                responseJson = await GetResponseAsync(request);
            }
            catch (WebException ex)
            {
                // Without a response object, as on a connection failure, there is no body to
                // parse, so the original exception is rethrown with its stack.
                if (ex.Response == null)
                {
                    throw;
                }

                // A WebException with a response means a non-success status. Its body is still
                // read and deserialized, so the caller gets an AlkResponse whose fields may be
                // null instead of an exception.
                responseJson = await GetStringAsync(ex.Response);
            }

            return JsonConvert.DeserializeObject<AlkResponse>(
                responseJson,
                new JsonSerializerSettings
                {
                    Culture = CultureInfo.InvariantCulture
                });
        }

        private static async Task<string> GetResponseAsync(WebRequest request)
        {
            return await GetStringAsync(await request.GetResponseAsync());
        }

        private static async Task<string> GetStringAsync(WebResponse response)
        {
            using (var responseStream = response.GetResponseStream())
            {
                using (var reader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    return await reader.ReadToEndAsync();
                }
            }
        }
    }
}
