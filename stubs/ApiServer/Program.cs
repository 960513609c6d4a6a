// Stands in for the planner's web API: the routes that the app's HttpApiClient and its callers use,
// answered from seed.json and from what users push (kept in memory while the process runs), and for
// the OAuth providers' sign-in page that the app opens in the browser.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ApiServer
{
    public static class Program
    {
        /// <summary>
        /// dotnet ApiServer.dll PORT: serves on http://127.0.0.1:PORT/ until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0])).WaitForShutdown();
        }

        public static WebApplication Start(int port)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");

            var app = builder.Build();
            var store = new ApiStore(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")));

            app.MapPost("/auth/credentials", (JsonObject body) =>
                SignIn(store, store.FindByPassword((string)body["email"], (string)body["password"]), "E-mail address or password is incorrect."));
            app.MapPost("/auth/oauth", (JsonObject body) =>
                SignIn(store, store.FindByExternalToken("oauth_codes", (string)body["code"]), "This sign-in code is not valid."));
            app.MapPost("/auth/apple", (JsonObject body) =>
                SignIn(store, store.FindByExternalToken("apple_id_tokens", (string)body["id_token"]), "This Apple ID is not linked to an account."));

            // The providers' sign-in page (GET /oauth/google?redirect_uri=...&login_hint=EMAIL): it signs in
            // the account that login_hint names and sends the browser back to redirect_uri with that
            // account's code, or with an error when no account of that name has one.
            app.MapGet("/oauth/{provider}", (string provider, string redirect_uri, string login_hint) =>
            {
                // A real provider's page first has the user sign in and sends the browser back
                // only to registered redirect addresses. Here the account named by login_hint gets
                // its first stored oauth code at once, for any redirect_uri.
                var code = (string)store.FindByEmail(login_hint)?["oauth_codes"].AsArray().FirstOrDefault();

                return Results.Redirect(code != null
                    ? QueryHelpers.AddQueryString(redirect_uri, "code", code)
                    : QueryHelpers.AddQueryString(redirect_uri, new Dictionary<string, string> { ["error"] = "access_denied", ["error_message"] = $"No FenleDor account is linked to this {provider} account." }));
            });

            app.MapPost("/auth/sign-out", (HttpContext ctx) => Authorized(store, ctx, account =>
            {
                store.RevokeToken(BearerToken(ctx));
                return Results.NoContent();
            }));
            app.MapPost("/user/setup", (HttpContext ctx, JsonObject body) => Authorized(store, ctx, account => Results.Json(store.SetupUser(account, body["settings"] as JsonObject))));
            app.MapPost("/sync", (HttpContext ctx, JsonObject body) => Authorized(store, ctx, account => Results.Json(store.Sync(account, body))));
            app.MapPost("/push/fcm", (HttpContext ctx, JsonObject body) => Authorized(store, ctx, account =>
            {
                store.AddPushToken(account, (string)body["registration_id"]);
                return Results.NoContent();
            }));

            app.MapGet("/app/version", () => Results.Json(store.App));
            app.MapGet("/schools/{id:int}/classes/{guid}/students", (HttpContext ctx, int id, string guid) => FromSchool(store, ctx, id, school => ApiStore.Students(school, guid)));
            app.MapGet("/schools/{id:int}/teachers", (HttpContext ctx, int id) => FromSchool(store, ctx, id, school => school["teachers"]));
            app.MapGet("/schools/{id:int}/subjects", (HttpContext ctx, int id) => FromSchool(store, ctx, id, school => school["subjects"]));
            app.MapGet("/schools/{id:int}/teachers/classes", (HttpContext ctx, int id) => FromSchool(store, ctx, id, school =>
                ApiStore.Classes(school, ctx.Request.Query, c => ctx.Request.Query["teacher_ids"].Contains(c["teacher"]?["id"]?.ToString()))));
            app.MapGet("/schools/{id:int}/subjects/classes", (HttpContext ctx, int id) => FromSchool(store, ctx, id, school =>
                ApiStore.Classes(school, ctx.Request.Query, c => ctx.Request.Query["subject_guids"].Contains((string)c["subject_guid"]))));

            app.Start();

            return app;
        }

        private static IResult SignIn(ApiStore store, JsonObject account, string failure)
        {
            return account == null
                ? Error(StatusCodes.Status401Unauthorized, failure)
                : Results.Json(new JsonObject { ["token"] = store.IssueToken(account), ["user"] = account["user"].DeepClone() });
        }

        private static IResult Authorized(ApiStore store, HttpContext ctx, Func<JsonObject, IResult> handle)
        {
            var account = store.FindByToken(BearerToken(ctx));

            return account == null ? Error(StatusCodes.Status401Unauthorized, "You are not signed in.") : handle(account);
        }

        private static string BearerToken(HttpContext ctx)
        {
            var header = (string)ctx.Request.Headers.Authorization;

            return header?.StartsWith("Bearer ") == true ? header.Substring(7) : null;
        }

        private static IResult FromSchool(ApiStore store, HttpContext ctx, int id, Func<JsonObject, JsonNode> select)
        {
            return Authorized(store, ctx, account =>
            {
                var school = store.FindSchool(account, id);
                if (school == null) return Error(StatusCodes.Status403Forbidden, "You do not belong to this school.");

                var found = select(school);

                return found == null ? Error(StatusCodes.Status404NotFound, "Not found.") : Results.Json(found.DeepClone());
            });
        }

        private static IResult Error(int status, string message)
        {
            return Results.Json(new JsonObject { ["message"] = message }, statusCode: status);
        }
    }
}
