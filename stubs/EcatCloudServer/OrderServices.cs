// Stand-in for the WCF order and authentication services (AuthenticationService.svc,
// OrderService.svc, JSON over POST), not to be had here. Users come from the data file's
// "platformusers" section ([{UserGuid, UserName, Password, FullName, Email, RepNumber, FirmName,
// Roles}]); sign-in hands out a session token that every other call must carry with its UserGuid.
// Uploaded orders, their sharing, the download queue and comments are kept in memory; validation
// checks an uploaded order's header against the rep service's required job fields. The order
// service's SignalR hub (/OrderServiceHub?clientId=<UserGuid>:<device>) tells the other users of an
// order that it was shared with them, updated, commented on or submitted, with notifications the
// clients confirm. Only the calls the clients make.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;

namespace EcatCloudServer;

public static class OrderServices
{
    private sealed class StoredOrder
    {
        public required Guid Owner;
        public required JsonObject Order;
        public readonly ConcurrentDictionary<Guid, string> SharedWith = new();
    }

    /// <summary>
    /// These paths carry their own credentials in the body rather than a bearer token.
    /// </summary>
    public static bool Owns(PathString path) => path.Value?.EndsWith(".svc", StringComparison.OrdinalIgnoreCase) == true
        || path.Value?.Contains(".svc/", StringComparison.OrdinalIgnoreCase) == true || path.StartsWithSegments("/OrderServiceHub");

    /// <summary>
    /// Each connection joins the group of the user its clientId names.
    /// </summary>
    public sealed class OrderServiceHub : Hub
    {
        public override async Task OnConnectedAsync()
        {
            var clientId = Context.GetHttpContext()?.Request.Query["clientId"].ToString() ?? "";
            if (Guid.TryParse(clientId.Split(':')[0], out var user))
                await Groups.AddToGroupAsync(Context.ConnectionId, user.ToString());
            await base.OnConnectedAsync();
        }
    }

    public static void Map(WebApplication app, JsonObject data)
    {
        var users = (data["platformusers"]?.AsArray() ?? new JsonArray()).Select(u => u!.AsObject()).ToList();
        var sessions = new ConcurrentDictionary<Guid, Guid>();
        var orders = new ConcurrentDictionary<Guid, StoredOrder>();

        JsonObject? User(Guid id) => users.FirstOrDefault(u => Id(u["UserGuid"]) == id);
        // The caller's user, when UserGuid and AuthenticationToken name a live session.
        Guid? Caller(JsonNode? request) =>
            sessions.TryGetValue(Id(request?["AuthenticationToken"]), out var user) && user == Id(request?["UserGuid"]) ? user : null;
        static JsonObject Refused(string reason) => new() { ["IsValid"] = false, ["IsUserAuthorized"] = false, ["FailureReason"] = reason };
        bool CanRead(StoredOrder o, Guid user) => o.Owner == user || o.SharedWith.ContainsKey(user);
        // An order that was never uploaded, or that the caller may not read, as the service words it.
        static JsonObject NotUploaded() => new() { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["ErrorMessages"] = new JsonArray("Order was not uploaded") };

        // A hub message (the NotificationGroup the clients read) to each user of the order but the
        // sender, one notification each, kept until its user confirms it.
        app.MapHub<OrderServiceHub>("/OrderServiceHub");
        var hub = app.Services.GetRequiredService<IHubContext<OrderServiceHub>>();
        var notifications = new ConcurrentDictionary<int, Guid>();
        var lastNotification = 0;
        void Notify(string handler, Guid order, IEnumerable<Guid> to, Guid from, string message, int commentId = 0, int statusId = 0)
        {
            foreach (var user in to.Where(u => u != from).Distinct())
            {
                var id = Interlocked.Increment(ref lastNotification);
                notifications[id] = user;
                var notification = new JsonObject
                {
                    ["NotificationId"] = id, ["CommentId"] = commentId, ["StatusId"] = statusId, ["UserGuid"] = user.ToString(), ["OrderGuid"] = order.ToString(),
                    ["Message"] = message, ["CreatedBy"] = User(from)?["FullName"]?.DeepClone(), ["CreatedDate"] = DateTime.UtcNow
                };
                hub.Clients.Group(user.ToString()).SendAsync(handler, new JsonObject { ["OrderGuid"] = order.ToString(), ["Notifications"] = new JsonArray(notification) });
            }
        }
        IEnumerable<Guid> Users(StoredOrder o) => o.SharedWith.Keys.Prepend(o.Owner);
        app.MapPost("/OrderService.svc/ConfirmAsync", (JsonObject request) =>
            Results.Json(Caller(request) is { } user && notifications.TryGetValue(request["NotificationId"]?.GetValue<int>() ?? 0, out var to) && to == user
                && notifications.TryRemove(request["NotificationId"]!.GetValue<int>(), out _)));

        app.MapPost("/AuthenticationService.svc/AuthenticateUser", (JsonObject request) =>
        {
            var user = users.FirstOrDefault(u => string.Equals(u["UserName"]?.ToString(), request["UserName"]?.ToString(), StringComparison.OrdinalIgnoreCase)
                && u["Password"]?.ToString() == request["Password"]?.ToString());
            if (user is null)
                return Results.Json(Refused("Invalid user name or password."));
            var token = Guid.NewGuid();
            sessions[token] = Id(user["UserGuid"]);
            return Results.Json(new JsonObject
            {
                ["IsValid"] = true,
                ["IsUserAuthorized"] = true,
                ["UserGuid"] = user["UserGuid"]?.ToString(),
                ["AuthenticationToken"] = token.ToString(),
                ["Device"] = request["Device"]?.DeepClone(),
                ["ECATVersion"] = request["EcatVersion"]?.DeepClone(),
                ["UserName"] = user["UserName"]?.DeepClone(),
                ["Email"] = user["Email"]?.DeepClone(),
                ["Roles"] = user["Roles"]?.DeepClone(),
                ["FullName"] = user["FullName"]?.DeepClone(),
                ["RepNumber"] = user["RepNumber"]?.DeepClone(),
            });
        });

        // An order is stored under its OrderGuid; one that another user holds and has not shared
        // with the caller is refused as a duplicate.
        app.MapPost("/OrderService.svc/OrderUpload", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var order = request["OrderTransfer"]?.AsObject();
            if (order is null) return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["FailureReason"] = "No order." });
            var guid = Id(order["OrderGuid"]);
            if (orders.TryGetValue(guid, out var existing) && !CanRead(existing, user))
                return Results.Json(new JsonObject
                {
                    ["IsValid"] = false, ["IsUserAuthorized"] = true,
                    ["DuplicatedEntities"] = new JsonArray(new JsonObject { ["Name"] = "Order", ["Guid"] = guid.ToString() })
                });
            var stored = new StoredOrder { Owner = existing?.Owner ?? user, Order = (JsonObject)order.DeepClone() };
            foreach (var s in existing?.SharedWith ?? new ConcurrentDictionary<Guid, string>()) stored.SharedWith[s.Key] = s.Value;
            orders[guid] = stored;
            if (existing is not null)
                Notify("OnEcatOrderUpdatedHandler", guid, Users(stored), user, $"{User(user)?["FullName"]} updated the order.");
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true, ["DuplicatedEntities"] = new JsonArray() });
        });

        // A submitted order replaces the uploaded copy; one not uploaded is refused.
        app.MapPost("/OrderService.svc/SubmitOrderAsync", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var order = request["OrderTransfer"]?.AsObject();
            var guid = Id(order?["OrderGuid"]);
            if (order is null || !orders.TryGetValue(guid, out var o) || !CanRead(o, user))
                return Results.Json(NotUploaded());
            o.Order = (JsonObject)order.DeepClone();
            Notify("OnUpdateOrderStatusHandler", guid, Users(o), user, $"{User(user)?["FullName"]} submitted the order.",
                statusId: order["OrderStatus"]?["StatusID"]?.GetValue<int>() ?? 0);
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true });
        });

        // Validation of an uploaded order: its header against the rep service's required job fields
        // (read under the header's names: without underscores, CustomerNumber as CustomerID), then
        // every line sent passes at its own multiplier with no Mach1 markup.
        app.MapPost("/OrderService.svc/ValidateOrderAsync", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var order = request["OrderTransfer"]?.AsObject();
            if (order is null || !orders.TryGetValue(Id(order["OrderGuid"]), out var o) || !CanRead(o, user))
                return Results.Json(NotUploaded());
            var header = order["OrderHeader"]?.AsObject();
            string? Field(string f) => (header?[f] ?? header?[f.Replace("_", "")] ?? (f == "CustomerNumber" ? header?["CustomerID"] : null))?.ToString();
            var missing = RepService.MissingJobFields(data, Field).Select(m => (JsonNode)m.Message).ToArray();
            if (missing.Length > 0)
                return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["ErrorMessages"] = new JsonArray(missing) });
            var details = (order["OrderDetails"]?.AsArray() ?? new JsonArray()).Select(d => (JsonNode)new JsonObject
            {
                ["Id"] = d?["OrderDetailGUID"]?.ToString(), ["MultiplierInfo"] = $"{d?["Multiplier"]?.ToString() ?? "1"}*0",
                ["QtyOnHand"] = 0, ["IsPassed"] = true,
                ["ExpectedShipDate"] = (d?["Unit_ShipDate"] ?? d?["AvailableDate"])?.DeepClone() ?? default(DateTime)
            }).ToArray();
            var result = new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true, ["Details"] = new JsonArray(details) };
            foreach (var flag in new[] { "IsCreditEligible", "IsRepEligible", "IsMaxCountEligible", "IsPartEligible", "IsScheduleEligible", "IsOrderEligible" })
                result[flag] = true;
            return Results.Json(result);
        });

        app.MapPost("/OrderService.svc/GetOrderByAsync", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            if (!orders.TryGetValue(Id(request["OrderGuid"]), out var o) || !CanRead(o, user))
                return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["FailureReason"] = "Order not found." });
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true, ["Order"] = o.Order.DeepClone() });
        });

        // Every listed user gets every listed order; only the owner may share.
        app.MapPost("/OrderService.svc/SaveSharedOrderUser", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var list = (request["OrderGuids"]?.AsArray() ?? new JsonArray()).Select(Id).ToList();
            if (list.Any(g => !orders.TryGetValue(g, out var o) || o.Owner != user))
                return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["FailureReason"] = "Only the owner may share an order." });
            foreach (var g in list)
                foreach (var u in request["Users"]?.AsArray() ?? new JsonArray())
                    if (User(Id(u?["UserId"])) is not null)
                    {
                        var added = !orders[g].SharedWith.ContainsKey(Id(u?["UserId"]));
                        orders[g].SharedWith[Id(u?["UserId"])] = u?["AccessLevel"]?.ToString() ?? "ReadOnly";
                        if (added) Notify("OnEcatSharedOrderHandler", g, [Id(u?["UserId"])], user, $"{User(user)?["FullName"]} shared the order with you.");
                    }
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true });
        });

        // The orders shared with the caller that the caller has not downloaded yet (at most
        // MaxOrdersToDownload when it is above 0); each is handed out once.
        var downloaded = new ConcurrentDictionary<(Guid, Guid), bool>();
        app.MapPost("/OrderService.svc/DownloadOrder", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var max = request["MaxOrdersToDownload"]?.GetValue<int>() ?? 0;
            var queued = orders.Where(o => o.Value.SharedWith.ContainsKey(user) && !downloaded.ContainsKey((o.Key, user)))
                .Take(max > 0 ? max : int.MaxValue).ToList();
            foreach (var o in queued) downloaded[(o.Key, user)] = true;
            return Results.Json(new JsonObject
            {
                ["IsValid"] = true, ["IsUserAuthorized"] = true,
                ["OrderTransfers"] = new JsonArray(queued.Select(o => o.Value.Order.DeepClone()).ToArray())
            });
        });

        // Comments on an order that the caller may read, numbered in the order they come.
        var comments = new ConcurrentQueue<JsonObject>();
        app.MapPost("/OrderService.svc/AddComment", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var guid = Id(request["OrderGuid"]);
            if (!orders.TryGetValue(guid, out var o) || !CanRead(o, user))
                return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["FailureReason"] = "Order not found." });
            int commentId;
            lock (comments)
                comments.Enqueue(new JsonObject
                {
                    ["CommentID"] = commentId = comments.Count + 1, ["OrderGUID"] = guid.ToString(), ["Message"] = request["Comment"]?.DeepClone(),
                    ["CreatedBy"] = user.ToString(), ["CreatedByName"] = User(user)?["FullName"]?.DeepClone(), ["CreatedDate"] = DateTime.UtcNow
                });
            Notify("OnCrudCommentHandler", guid, Users(o), user, $"{User(user)?["FullName"]} commented on the order.", commentId);
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true });
        });
        app.MapPost("/OrderService.svc/GetComments", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var guid = Id(request["OrderGuid"]);
            if (!orders.TryGetValue(guid, out var o) || !CanRead(o, user))
                return Results.Json(new JsonObject { ["IsValid"] = false, ["IsUserAuthorized"] = true, ["FailureReason"] = "Order not found." });
            var ids = (request["CommentIds"]?.AsArray() ?? new JsonArray()).Select(i => i!.GetValue<int>()).ToList();
            var list = comments.Where(c => Id(c["OrderGUID"]) == guid && (ids.Count == 0 || ids.Contains(c["CommentID"]!.GetValue<int>())));
            return Results.Json(new JsonObject
            {
                ["IsValid"] = true, ["IsUserAuthorized"] = true, ["Comments"] = new JsonArray(list.Select(c => c.DeepClone()).ToArray())
            });
        });

        // The owner and the users each order is shared with, under the service's column names (the
        // orders listed as OrderGuids, or OrderGuid as the older order layer names them).
        app.MapPost("/OrderService.svc/GetUsersBySharedOrder", (JsonObject request) =>
        {
            if (Caller(request) is not { } user) return Results.Json(Refused("Not authorized."));
            var result = new JsonArray();
            foreach (var g in ((request["OrderGuids"] ?? request["OrderGuid"])?.AsArray() ?? new JsonArray()).Select(Id))
                if (orders.TryGetValue(g, out var o) && CanRead(o, user))
                    foreach (var (id, level) in o.SharedWith.Select(s => (s.Key, s.Value)).Prepend((o.Owner, "Owner")))
                        if (User(id) is { } u)
                            result.Add(new JsonObject
                            {
                                ["UserId"] = id.ToString(), ["UserFullName"] = u["FullName"]?.DeepClone(), ["Email"] = u["Email"]?.DeepClone(),
                                ["RepNumber"] = u["RepNumber"]?.DeepClone(), ["Firm_Name"] = u["FirmName"]?.DeepClone(),
                                ["IsCurrentOwner"] = id == o.Owner, ["AccessLevel"] = level, ["OrderGuid"] = g.ToString()
                            });
            return Results.Json(new JsonObject { ["IsValid"] = true, ["IsUserAuthorized"] = true, ["Users"] = result });
        });
    }

    private static Guid Id(JsonNode? node) => Guid.TryParse(node?.ToString(), out var g) ? g : Guid.Empty;
}
