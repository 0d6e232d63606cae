/*
 * Posts a routing request as JSON and, when the reply holds a result address, polls that address
 * until a body is read or the token is cancelled. SendRequestAsync does the post, and
 * GetResultAsync, GetResponseAsync and GetStringAsync fetch and read replies as UTF-8 text. Error
 * replies that carry a body are read as text instead of thrown, so the error field can be
 * deserialized like any other reply. The caller gets either the first reply or the polled result,
 * typed through the shared base class.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DortaRia.Common.TripOptimize.OrtecOptimization.Classes;

namespace DortaRia.Common.TripOptimize.OrtecOptimization
{
    public class OrtecOptimize
    {
        public static Task<OrtecOptimizationBase> OptimizeAsync(OrtecOptimizationRequest request)
        {
            // The token passed here is never cancelled, so polling stops only once a body is read.
            return OptimizeAsync(request, new CancellationToken(false));
        }

        // https://ortecdocs.atlassian.net/wiki/spaces/OlaDsaRS/pages/1197804739/Vehicle+Routing+API#VehicleRoutingAPI-PostOptimization
        public static async Task<OrtecOptimizationBase> OptimizeAsync(OrtecOptimizationRequest request, CancellationToken cancellationToken)
        {
            // Null properties are left out of the JSON, and numbers are written with invariant
            // culture.
            var requestJson = JsonConvert.SerializeObject(request, new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                Culture = CultureInfo.InvariantCulture,
                NullValueHandling = NullValueHandling.Ignore
            });

            // The post itself does not observe the cancellation token.
            var optimizeResultJson = await SendRequestAsync(requestJson);

            var optimizeResultUri = JsonConvert.DeserializeObject<OrtecOptimizationResultUri>(optimizeResultJson, new JsonSerializerSettings
            {
                Culture = CultureInfo.InvariantCulture
            });

            // Without a result address, the first reply is returned as it stands, together with
            // any error it carries.
            if (optimizeResultUri.responseUri != null)
            {
                // Waits before the first poll, then retries once per second; an error response is
                // read as the result, other failures to read it are swallowed and polled again.
                await Task.Delay(TimeSpan.FromSeconds(5), cancellationToken);

                while (!cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        optimizeResultJson = await GetResultAsync(optimizeResultUri.responseUri);
                        break;
                    }
                    catch (WebException ex) when (ex.Response != null)
                    {
                        optimizeResultJson = await GetStringAsync(ex.Response);
                        break;
                    }
                    catch
                    {
                    }

                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                }

                // If cancellation ends the loop before a body is read, the first reply's JSON is
                // deserialized here as the result. A cancelled Task.Delay throws instead.
                return JsonConvert.DeserializeObject<OrtecOptimizationResult>(optimizeResultJson, new JsonSerializerSettings
                {
                    Culture = CultureInfo.InvariantCulture
                });
            }

            return optimizeResultUri;
        }

        /// <summary>
        /// Posts the JSON body encoded as UTF-8. When the reply has an error status and a body,
        /// that body is returned rather than the exception being thrown.
        /// </summary>
        private static async Task<string> SendRequestAsync(string requestJson)
        {
            var request = (HttpWebRequest)WebRequest.Create(OrtecOptimizeSettings.GetServiceAddress());

            request.Method = "POST";

            var byteArray = Encoding.UTF8.GetBytes(requestJson);

            request.ContentType = "application/json";
            using (var stream = await request.GetRequestStreamAsync())
            {
                await stream.WriteAsync(byteArray, 0, byteArray.Length);

                await stream.FlushAsync();
            }

            try
            {
                return await GetResponseAsync(request);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return await GetStringAsync(ex.Response);
            }
        }

        private static Task<string> GetResultAsync(string resultUrl)
        {
            return GetResponseAsync((HttpWebRequest)WebRequest.Create(resultUrl));
        }

        /// <summary>
        /// Throws WebException on error statuses, and its callers catch it.
        /// </summary>
        private static async Task<string> GetResponseAsync(WebRequest request)
        {
            return await GetStringAsync(await request.GetResponseAsync());
        }

        /// <summary>
        /// Reads the whole body as UTF-8 and disposes both the stream and the reader.
        /// </summary>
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
