/*
 * Sends a Rootobject to the Optitool service as JSON embedded in a GET URL and parses the reply. A
 * blank or unparsable reply yields null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class OptitoolOptimize
    {
        public static async Task<Rootobject> Optimize(Rootobject obj)
        {
            var json = obj.ToJson();

            var jsonResult = string.Empty;

            using (var client = new HttpClient())
            {
                // GetStringAsync throws on a non-success status, so only successful bodies reach
                // the parse below.
                jsonResult = await client.GetStringAsync($"{OptitoolOptimizeSettings.GetServiceAddress()}/TSP&geojson&data=geojson,{json}");
            }

            return string.IsNullOrWhiteSpace(jsonResult) ? null : jsonResult.ToRootobject();
        }
    }
}
