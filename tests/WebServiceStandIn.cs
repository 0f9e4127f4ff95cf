// Test helper: the company web service's stand-in, started inside the test process on 127.0.0.1 at a free port.
using Microsoft.AspNetCore.Builder;
using System;
using System.Linq;
using Xunit;

// Consts (the client's URLs) is static: tests pointing it at different servers must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scooter.Tests
{
    public sealed class WebServiceStandIn : IDisposable
    {
        private readonly WebApplication _app;

        public string BaseUrl { get; }

        public WebServiceStandIn()
        {
            _app = ScooterWebService.Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
            _app.StartAsync().GetAwaiter().GetResult();
            BaseUrl = _app.Urls.First().TrimEnd('/') + "/";
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
