// Stand-in for every outside server the app calls (the API under /mazapi, its auth server, the call hub, the Twilio
// token page, CleverRx, Change Healthcare, PokitDok, the search engine, the NPI registry and the procedure price
// service), in one ASP.NET Core process on the loopback.
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.SignalR;

namespace Velteno.Server
{
    /// <summary>Marks an API endpoint that also takes the onboarding (client credentials) token.</summary>
    public class ClientTokenAllowed
    {
    }

    public static class StubServer
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// Builds and starts the server on <paramref name="url"/> (a loopback address; port 0 picks a free one)
        /// and returns the running app. <see cref="Address"/> gives the address it listens on.
        /// </summary>
        public static WebApplication Start(string url = DefaultUrl, string seedPath = null)
        {
            var app = Build(url, seedPath);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        public static WebApplication Build(string url = DefaultUrl, string seedPath = null)
        {
            var uri = new Uri(url);
            if (!uri.IsLoopback)
                throw new ArgumentException("The server listens on the loopback only.", nameof(url));

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ApplicationName = typeof(StubServer).Assembly.GetName().Name });
            builder.WebHost.UseKestrel(o => o.Listen(System.Net.IPAddress.Loopback, uri.Port));
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var store = Store.FromSeed(seedPath);
            var auth = new Auth(store);
            var calls = new Calls(store);
            builder.Services.AddSingleton(store);
            builder.Services.AddSingleton(auth);
            builder.Services.AddSingleton(calls);
            builder.Services.AddSignalR();
            builder.Services.AddRouting();

            var app = builder.Build();
            calls.Attach(app.Services.GetRequiredService<IHubContext<CallHub>>());

            // The app writes one path with a double slash (messaging//conversation/item/read).
            app.Use((context, next) =>
            {
                var path = context.Request.Path.Value;
                if (path != null && path.Contains("//"))
                {
                    while (path.Contains("//")) path = path.Replace("//", "/");
                    context.Request.Path = path;
                }
                return next(context);
            });
            // The hub takes the member from the jwt_access_token header: no valid token, no connection.
            app.Use((context, next) =>
            {
                if (context.Request.Path.StartsWithSegments("/callHub") &&
                    auth.Validate(context.Request.Headers["jwt_access_token"].ToString())?.UserId == null)
                {
                    context.Response.StatusCode = 401;
                    return Task.CompletedTask;
                }
                return next(context);
            });
            app.UseRouting();
            app.UseWebSockets();

            app.MapGet("/.well-known/openid-configuration", (HttpRequest r) => Json.Result(auth.Discovery(r)));
            app.MapGet("/.well-known/openid-configuration/jwks", () => Json.Result(auth.Jwks()));
            app.MapPost("/connect/token", (HttpRequest r) => auth.TokenEndpoint(r));
            app.MapHub<CallHub>("/callHub");

            var api = app.MapGroup("/mazapi").AddEndpointFilter(async (ctx, next) =>
            {
                var http = ctx.HttpContext;
                var endpoint = http.GetEndpoint();
                if (endpoint?.Metadata.GetMetadata<IAllowAnonymous>() != null)
                    return await next(ctx);
                var token = auth.FromRequest(http.Request);
                if (token == null || (token.UserId == null && endpoint?.Metadata.GetMetadata<ClientTokenAllowed>() == null))
                    return Results.Unauthorized();
                http.Items["token"] = token;
                return await next(ctx);
            });

            Api.MapAccount(api, app, store, auth);
            Api.MapContact(api, app, store, auth);
            Api.MapHealth(api, store);
            Api.MapResources(api, app, store);
            Api.MapInsurance(app, store, auth);
            Api.MapPages(app, store);
            Api.MapControl(app, store, auth, calls);
            return app;
        }

        /// <summary>The address the server listens on, e.g. http://127.0.0.1:5080 (no trailing slash).</summary>
        public static string Address(WebApplication app)
        {
            var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses;
            return addresses.First().TrimEnd('/').Replace("://[::]", "://127.0.0.1");
        }

        public static Store StoreOf(WebApplication app) => app.Services.GetRequiredService<Store>();

        public static Auth AuthOf(WebApplication app) => app.Services.GetRequiredService<Auth>();

        public static Calls CallsOf(WebApplication app) => app.Services.GetRequiredService<Calls>();
    }
}
