// Stands in for the mobile device portal web service, where a new device fetches its company's configuration
// file: it hosts the project's own MobileDevicePortal.MdPortal over the company folders of a company server
// folder (<server>/portal/<company>/_password and the company's files) on 127.0.0.1. The portal client
// (MobileDevicePortalClient) posts each call to <portal>/<method> with its arguments as JSON; the answer is
// MdPortal's response as JSON.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using MobileDevicePortal;

namespace PortalServer
{
    public sealed class PortalServerStandIn : IDisposable
    {
        /// <summary>The port the app's portal client uses when it is given no address.</summary>
        public const int DefaultPort = 5280;

        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);
        private readonly HttpListener _listener = new HttpListener();
        private readonly MdPortal _portal;

        public string BaseUrl { get; }

        private PortalServerStandIn(string serverFolder, int port)
        {
            _portal = new MdPortal(Path.Combine(serverFolder, "portal"), Path.Combine(serverFolder, "portal-backup"));
            BaseUrl = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(BaseUrl + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>Serves the company server folder on the given port (0 picks a free one).</summary>
        public static PortalServerStandIn Start(string serverFolder, int port = DefaultPort)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            return new PortalServerStandIn(serverFolder, port);
        }

        public void Dispose() => _listener.Close();

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var method = context.Request.Url.AbsolutePath.Trim('/');
                if (context.Request.HttpMethod != "POST" || method != nameof(MdPortal.RequestConfigurationFile))
                {
                    response.StatusCode = 404;
                    return;
                }
                var call = JsonSerializer.Deserialize<ConfigurationFileCall>(context.Request.InputStream, JsonOptions);
                var answer = _portal.RequestConfigurationFile(call.CompanyName, call.CompanyPassword, call.FileName);
                response.ContentType = "application/json";
                JsonSerializer.Serialize(response.OutputStream, answer, JsonOptions);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("portal stand-in: " + e.Message);
                response.StatusCode = 400;
            }
            finally
            {
                response.Close();
            }
        }

        private sealed class ConfigurationFileCall
        {
            public string CompanyName { get; set; }
            public string CompanyPassword { get; set; }
            public string FileName { get; set; }
        }
    }
}
