// Stand-in for the company's web service: a minimal-API server on 127.0.0.1 (port from --urls).
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Scooter.Repo.WebShared.WebServices.Common;
using System;
using System.IO;
using System.Linq;
using System.Net;

ScooterWebService.Server.Build(args).Run();

namespace ScooterWebService
{
    public static class Server
    {
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                Args = args.Append("--hostBuilder:reloadConfigOnChange=false").ToArray(),
                ContentRootPath = AppContext.BaseDirectory
            });
            if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
            var app = builder.Build();
            var api = new Api(app, new Store(Path.Combine(AppContext.BaseDirectory, "data.json")));
            UserEndpoints.Map(api);
            DeviceEndpoints.Map(api);
            AdminEndpoints.Map(api);
            app.MapGet("/pay/{id:int}", (int id) =>
            {
                string text;
                lock (api.Store) text = id >= 1 && id <= api.Store.Payments.Count ? api.Store.Payments[id - 1] : null;
                return text == null ? Results.NotFound() : Results.Content($"<html><meta charset=\"utf-8\"><body><h1>{WebUtility.HtmlEncode(text)}</h1>" +
                    "<p>Płatności nie są tu obsługiwane: nic nie zostało pobrane ani doładowane.</p></body></html>", "text/html; charset=utf-8");
            });
            return app;
        }
    }

    public class Api
    {
        readonly WebApplication _app;
        public readonly Store Store;
        public string BaseUrl { get; private set; }

        public Api(WebApplication app, Store store)
        {
            _app = app;
            Store = store;
        }

        public void Post<TReq, TResp>(string path, Func<TReq, TResp> handle)
        {
            _app.MapPost(path, async (HttpContext ctx) =>
            {
                string body = await new StreamReader(ctx.Request.Body).ReadToEndAsync(), json;
                lock (Store)
                {
                    object result;
                    try
                    {
                        BaseUrl = $"{ctx.Request.Scheme}://{ctx.Request.Host}/";
                        Store.Expire();
                        result = handle(JsonConvert.DeserializeObject<TReq>(body));
                    }
                    catch (ServiceError e)
                    {
                        var error = new ErrorInfo { IsError = true, ErrorMessage = e.Message, ErrorCode = e.Code };
                        result = typeof(TResp) == typeof(ErrorInfo) ? error : new { ErrorInfo = error };
                    }
                    json = JsonConvert.SerializeObject(result);
                }
                return Results.Content(json, "application/json");
            });
        }

        public static ErrorInfo Ok(string message) => new ErrorInfo { SuccessMessage = message };

        public string PaymentPage(string title)
        {
            Store.Payments.Add(title);
            return $"{BaseUrl}pay/{Store.Payments.Count}";
        }
    }
}
