// Stand-in for the tool event tracker's server (the host that LGToolsEventTracker posts to): an HTTP listener on
// 127.0.0.1, on a free port, that takes the POST to the tracker's path and keeps and prints each JSON body it receives.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Stubs
{
    public sealed class EventTrackerServer : IDisposable
    {
        public const string TrackerPath = "/client/tools/tracker/eventTracker";

        private readonly HttpListener _listener = new HttpListener();

        /// <summary>The JSON bodies received, in order.</summary>
        public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

        public EventTrackerServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add(Host + "/");
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The address to point the tracker at.</summary>
        public string Host { get; }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var request = context.Request;
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == TrackerPath)
                {
                    using var reader = new StreamReader(request.InputStream, request.ContentEncoding);
                    var body = await reader.ReadToEndAsync();
                    Console.WriteLine("[event tracker server] received " + body);
                    Received.Enqueue(body);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }

                context.Response.Close();
            }
        }
    }
}
