// Stand-in for the eCat cloud, CRM and DataHub REST services (not to be had here) and for the
// sign-in token endpoint. It listens on loopback only. Its data is a JSON file (--data path) whose
// top-level sections the read routes return; what the clients send (shared jobs, members,
// telemetry, forecast jobs) is kept in memory and listed back. Only routes the repositories call.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

namespace EcatCloudServer;

public static class Server
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// --urls http://127.0.0.1:PORT (port 0 picks a free one) and --data FILE.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.Logging.ClearProviders();
        builder.Services.AddSignalR();
        var app = builder.Build();
        var dataFile = app.Configuration["data"];
        var data = dataFile is not null && File.Exists(dataFile) ? JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject() : new JsonObject();
        var tokens = new ConcurrentDictionary<string, string>();
        var jobs = new ConcurrentDictionary<string, JsonObject>();
        var members = new ConcurrentDictionary<string, JsonArray>();
        var posted = new ConcurrentDictionary<string, JsonArray>(StringComparer.OrdinalIgnoreCase);

        // Sign-in: a client whose id is in the data's "clients" section (id -> secret) with the
        // right secret gets a bearer token; the other routes answer 401 without one.
        app.MapPost("/oauth2/token", async (HttpRequest req) =>
        {
            var form = await req.ReadFormAsync();
            var clients = data["clients"]?.AsObject();
            if (clients?[form["client_id"].ToString()]?.GetValue<string>() != form["client_secret"].ToString())
                return Results.Json(new { error = "invalid_client" }, statusCode: 401);
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = form["client_id"].ToString();
            return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
        });
        SignInPage.Map(app);
        app.Use(async (ctx, next) =>
        {
            var auth = ctx.Request.Headers.Authorization.ToString();
            if (ctx.Request.Path != "/oauth2/token" && !OrderServices.Owns(ctx.Request.Path) && !RepService.Owns(ctx.Request.Path) && !SignInPage.Owns(ctx.Request.Path) && !(auth.StartsWith("Bearer ") && tokens.ContainsKey(auth[7..])))
            {
                ctx.Response.StatusCode = 401;
                return;
            }
            await next();
        });

        // Shared jobs and their members.
        app.MapPost("/api/jobs", (JsonObject request) =>
        {
            var job = request["Job"]!.AsObject();
            var guid = Guid.TryParse(job["JobGuid"]?.ToString(), out var g) && g != Guid.Empty ? g : Guid.NewGuid();
            job["JobGuid"] = guid.ToString();
            jobs[guid.ToString()] = job;
            var list = members.GetOrAdd(guid.ToString(), _ => new JsonArray());
            foreach (var m in request["Members"]?.AsArray() ?? new JsonArray())
                list.Add(Member(guid, m!));
            return Results.Json(new JsonObject { ["Job"] = job.DeepClone(), ["AssignmentResult"] = new JsonObject() });
        });
        app.MapGet("/api/jobs/{guid}", (string guid) => jobs.TryGetValue(guid, out var job) ? Results.Json(job) : Results.NotFound());
        app.MapPut("/api/jobs/{guid}", (string guid, JsonObject job) =>
        {
            if (!jobs.ContainsKey(guid)) return Results.NotFound();
            job["JobGuid"] = guid;
            jobs[guid] = job;
            return Results.Json(job);
        });
        app.MapGet("/api/jobs/{guid}/members", (string guid) => members.TryGetValue(guid, out var list) ? Results.Json(list) : Results.NotFound());
        app.MapPost("/api/jobs/{guid}/assignments", (string guid, JsonObject request) =>
        {
            if (!jobs.ContainsKey(guid)) return Results.NotFound();
            var list = members.GetOrAdd(guid, _ => new JsonArray());
            foreach (var m in request["Members"]?.AsArray() ?? new JsonArray())
                list.Add(Member(Guid.Parse(guid), m!));
            return Results.Json(list);
        });

        // What the clients post (telemetry, forecast jobs) is listed back by type.
        app.MapPost("/api/{kind}", (string kind, JsonNode body) =>
        {
            posted.GetOrAdd(kind, _ => new JsonArray()).Add(body.DeepClone());
            return Results.Ok();
        });
        app.MapGet("/api/telemetryrecords", () => Results.Json(posted.GetOrAdd("telemetryrecords", _ => new JsonArray())));
        app.MapGet("/api/telemetryrecords/GetTelemetryRecordsByEmailAddress/{email}", (string email) =>
            Results.Json(new JsonArray(posted.GetOrAdd("telemetryrecords", _ => new JsonArray())
                .Where(r => string.Equals(r?["EmailAddress"]?.ToString(), email, StringComparison.OrdinalIgnoreCase)).Select(r => r!.DeepClone()).ToArray())));

        // Forecast jobs as the messaging worker posts them (api/snapshotjobs, api/workingjobs), read
        // back whole, by job id or by forecaster; the trailing {prev} (previous month's
        // forecasting) is ignored.
        IResult Forecast(string kind, string? id)
        {
            var list = posted.GetOrAdd(kind, _ => new JsonArray());
            if (id is null) return Results.Json(list);
            var job = list.LastOrDefault(j => j?["JobUniqueId"]?.ToString() == id);
            return job is null ? Results.NotFound() : Results.Json(job);
        }
        app.MapGet("/api/snapshotjobs/{prev:bool}", (bool prev) => Forecast("snapshotjobs", null));
        app.MapGet("/api/snapshotjobs/JobUniqueId/{id}/{prev:bool}", (string id, bool prev) => Forecast("snapshotjobs", id));
        app.MapGet("/api/snapshotjobs/ForecasterEmail/{email}/{prev:bool}", (string email, bool prev) =>
            Results.Json(new JsonArray(ForecasterJobs(email).Select(j => j.DeepClone()).ToArray())));
        // The highest approval level that all of the forecaster's jobs carry (0: none yet).
        app.MapGet("/api/snapshotjobs/CurrentApprovalLevel/{email}/{offices}/{regions}/{level:int}", (string email, string offices, string regions, int level) =>
        {
            var scope = ForecasterJobs(email).ToList();
            var approved = 0;
            while (approved < 4 && scope.Count > 0 && scope.All(j => (j["Approval" + (approved + 1)]?.GetValue<int?>() ?? 0) > 0))
                approved++;
            return Results.Json(approved);
        });
        IEnumerable<JsonNode> ForecasterJobs(string email) => posted.GetOrAdd("snapshotjobs", _ => new JsonArray())
            .Where(j => string.Equals(j?["ForecasterEmail"]?.ToString(), email, StringComparison.OrdinalIgnoreCase)).Select(j => j!);
        app.MapGet("/api/workingjobs", () => Forecast("workingjobs", null));
        app.MapGet("/api/workingjobs/JobUniqueId/{id}", (string id) => Forecast("workingjobs", id));
        // The other queued forecast writes the messaging worker sends: updates (approvals, totals,
        // dates) laid over the stored snapshot job of each request's JobUniqueId, and deletes.
        app.MapPost("/api/snapshotjobs/UpdateSnapshotJobV3", (JsonArray requests) =>
        {
            foreach (var request in requests.Select(r => r!.AsObject()))
                foreach (var job in posted.GetOrAdd("snapshotjobs", _ => new JsonArray()).Where(j => j?["JobUniqueId"]?.ToString() == request["JobUniqueId"]?.ToString()))
                    foreach (var (key, value) in request)
                        job![key] = value?.DeepClone();
            return Results.Ok();
        });
        foreach (var kind in new[] { "snapshotjobs", "workingjobs" })
            app.MapDelete("/api/" + kind + "/{id}", (string id) =>
            {
                var list = posted.GetOrAdd(kind, _ => new JsonArray());
                var gone = list.Where(j => j?["JobUniqueId"]?.ToString() == id).ToList();
                gone.ForEach(j => list.Remove(j));
                return gone.Count > 0 ? Results.NoContent() : Results.NotFound();
            });

        // Reads: /api/v1/{section} (DataHub, CRM lists) and /api/v1/{section}/{key} (CRM look-ups by
        // e-mail, country, postal code ...), and the eCat cloud's national accounts and lead times.
        app.MapGet("/api/v1/{section}", (string section) => Section(data, section, null));
        app.MapGet("/api/v1/{section}/{*key}", (string section, string key) => Section(data, section, key));
        app.MapGet("/api/NationalAccounts/GetAllNationalAccountsAsync", () => Section(data, "nationalaccounts", null));
        app.MapGet("/api/LeadTimeDefinitions/GetLeadTimeDefinitionAsync", () => Section(data, "leadtimedefinitions", null));
        // The released version that the new-version banner compares with (the data's "ecatversion").
        app.MapGet("/api/ecatversion", () => Section(data, "ecatversion", null));
        OrderServices.Map(app, data);
        RepService.Map(app, data);
        return app;
    }

    private static JsonObject Member(Guid job, JsonNode request) => new()
    {
        ["Id"] = Guid.NewGuid().ToString(),
        ["JobGuid"] = job.ToString(),
        ["ClientId"] = request["ClientId"]?.DeepClone(),
        ["MemberType"] = request["MemberType"]?.DeepClone(),
        ["AssignedDate"] = DateTime.UtcNow,
        ["IsActive"] = true
    };

    /// <summary>
    /// Section names and keys match ignoring case; a missing one is 404.
    /// </summary>
    private static IResult Section(JsonObject data, string section, string? key)
    {
        var node = data.FirstOrDefault(p => string.Equals(p.Key, section, StringComparison.OrdinalIgnoreCase)).Value;
        if (node is not null && key is not null)
            node = node is JsonObject o ? o.FirstOrDefault(p => string.Equals(p.Key, key.Trim('/'), StringComparison.OrdinalIgnoreCase)).Value : null;
        return node is null ? Results.NotFound() : Results.Json(node);
    }
}
