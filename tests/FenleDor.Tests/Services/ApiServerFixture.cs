using System;
using System.Net;
using System.Net.Sockets;
using FenleDor.Configuration;

namespace FenleDor.Tests.Services
{
    /// <summary>
    /// Runs the API stand-in on a free port of 127.0.0.1 and points the app's setting at it.
    /// </summary>
    public sealed class ApiServerFixture : IDisposable
    {
        private readonly IDisposable _server;

        public ApiServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _server = ApiServer.Program.Start(port);
            Environment.SetEnvironmentVariable(CalvezaConfig.ApiBaseUriVariable, $"http://127.0.0.1:{port}/");
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }
}
