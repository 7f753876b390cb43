/*
 * Minimal HTTP server for the tests. The constructor picks a free loopback port, starts an
 * HttpListener on it and leaves a background loop answering requests one after another through the
 * caller's handler until Dispose closes the listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Draleno.LinkPreview.Tests
{
    /// <summary>
    /// Answers each request on a free loopback port with the status and text that the handler gives.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LoopbackServer(Func<HttpListenerRequest, (int Status, string Body)> handler)
        {
            // The trailing slash is needed, because HttpListener only accepts prefixes that end in
            // one.
            Uri = new Uri($"http://127.0.0.1:{FreePort()}/");
            _listener.Prefixes.Add(Uri.ToString());
            _listener.Start();
            // Serve is not awaited; it runs in the background until the listener closes.
            _ = Serve(handler);
        }

        public Uri Uri { get; }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port. The probe is stopped at once so the
            // port is free to be bound again.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve(Func<HttpListenerRequest, (int Status, string Body)> handler)
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Closing the listener makes this wait throw, which ends the loop.
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                // The next request is awaited only after this one is answered, so the handler
                // never runs concurrently.
                var (status, body) = handler(context.Request);
                context.Response.StatusCode = status;
                // With willBlock false, Close sends the body and ends the response without waiting
                // for the send to finish.
                context.Response.Close(Encoding.UTF8.GetBytes(body), false);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
