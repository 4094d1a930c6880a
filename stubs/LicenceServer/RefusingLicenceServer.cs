// Stand-in for the licence web service the REST clients talk to (not available here). It listens on
// the loopback address and refuses every request: 401 Unauthorized with the service's error body.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LicenceServer
{
    public sealed class RefusingLicenceServer : IDisposable
    {
        private const string RefusalBody = "{\"StatusCode\":401,\"Type\":\"UnauthorizedException_Default\"}";

        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// Starts listening on 127.0.0.1 at the given port, or at a free one for port 0.
        /// </summary>
        public RefusingLicenceServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint) probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = new Uri($"http://127.0.0.1:{port}/");
            _listener.Prefixes.Add(Address.ToString());
            _listener.Start();
            Task.Run(ServeAsync);
        }

        public Uri Address { get; }

        /// <summary>
        /// Method and raw address of the last request, e.g. "POST /v2/Authentication".
        /// </summary>
        public string LastRequest { get; private set; }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                using (var reader = new StreamReader(context.Request.InputStream))
                    reader.ReadToEnd();
                LastRequest = $"{context.Request.HttpMethod} {context.Request.RawUrl}";
                Console.WriteLine($"{LastRequest} -> 401");
                byte[] body = Encoding.UTF8.GetBytes(RefusalBody);
                context.Response.StatusCode = (int) HttpStatusCode.Unauthorized;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
