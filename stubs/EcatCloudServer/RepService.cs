// Stand-in for the rep service (ECATRepService.asmx, SOAP 1.1 document/literal), not to be had here:
// special-pricing agreements from the data file's "spas" section ([{SPANumber, ActivationCode,
// Site, Description}]) and job validation against the fields that section "requiredjobfields"
// names (["Field", ...]). Every call must carry the SoapAuthCredentials header with an
// application id and a shared key. Only the calls the order layer makes.
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace EcatCloudServer;

public static class RepService
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Tempuri = "http://tempuri.org/";

    public static bool Owns(PathString path) => path.Value?.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase) == true;

    public static void Map(WebApplication app, JsonObject data)
    {
        var spas = (data["spas"]?.AsArray() ?? new JsonArray()).Select(s => s!.AsObject()).ToList();

        app.MapPost("/{*path}", async (HttpRequest req, string path) =>
        {
            if (!Owns(req.Path)) return Results.NotFound();
            var envelope = await XDocument.LoadAsync(req.Body, LoadOptions.None, default);
            var credentials = envelope.Root?.Element(Soap + "Header")?.Element(Tempuri + "SoapAuthCredentials");
            if (string.IsNullOrEmpty(credentials?.Element(Tempuri + "ApplicationID")?.Value) || string.IsNullOrEmpty(credentials?.Element(Tempuri + "SharedKey")?.Value))
                return Fault("Missing SoapAuthCredentials.");
            var call = envelope.Root?.Element(Soap + "Body")?.Elements().FirstOrDefault();
            string Arg(string name) => call?.Element(Tempuri + name)?.Value ?? "";
            XElement Spa(JsonObject s) => new(Tempuri + "SPA",
                new[] { "SPANumber", "ActivationCode", "Site", "Description" }.Select(f => new XElement(Tempuri + f, s[f]?.ToString())));
            bool SameSite(JsonObject s) => string.Equals(s["Site"]?.ToString(), Arg("site"), StringComparison.OrdinalIgnoreCase);

            switch (call?.Name.LocalName)
            {
                case "GetWebSPAs":
                    var words = Arg("keywords").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    return Reply("GetWebSPAs", spas.Where(s => SameSite(s) && words.All(w =>
                        (s["Description"]?.ToString() ?? "").Contains(w, StringComparison.OrdinalIgnoreCase))).Select(Spa));
                case "GetSPA":
                    var spa = spas.FirstOrDefault(s => SameSite(s) && s["SPANumber"]?.ToString() == Arg("spaNumber") && s["ActivationCode"]?.ToString() == Arg("activationCode"));
                    // No agreement: the response carries no result, which the client reads as null.
                    return spa is null ? Envelope(new XElement(Tempuri + "GetSPAResponse")) : Reply("GetSPA", Spa(spa).Elements());
                case "ValidateJob":
                    var job = call.Element(Tempuri + "job");
                    var issues = MissingJobFields(data, f => job?.Element(Tempuri + f)?.Value).Select(m =>
                        new XElement(Tempuri + "ValidationIssue",
                            new XElement(Tempuri + "Code", m.Field), new XElement(Tempuri + "Name", m.Field),
                            new XElement(Tempuri + "Description", m.Message), new XElement(Tempuri + "IssueType", "Error")));
                    return Reply("ValidateJob", new XElement(Tempuri + "Issues", issues));
                default:
                    return Fault("Unknown operation.");
            }
        });
    }

    /// <summary>
    /// The required job fields ("requiredjobfields") that a job leaves blank, each with its message;
    /// value reads a field of the job by name.
    /// </summary>
    public static IEnumerable<(string Field, string Message)> MissingJobFields(JsonObject data, Func<string, string?> value) =>
        (data["requiredjobfields"]?.AsArray() ?? new JsonArray()).Select(f => f!.ToString())
            .Where(f => string.IsNullOrWhiteSpace(value(f))).Select(f => (f, $"{f} is required."));

    private static IResult Reply(string operation, IEnumerable<XElement>? result = null) => Envelope(
        new XElement(Tempuri + operation + "Response", new XElement(Tempuri + operation + "Result", result)));

    private static IResult Reply(string operation, XElement result) => Reply(operation, new[] { result });

    private static IResult Fault(string reason) => Envelope(new XElement(Soap + "Fault",
        new XElement("faultcode", "soap:Client"), new XElement("faultstring", reason)), 500);

    private static IResult Envelope(XElement body, int status = 200) => Results.Text(
        new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body))).ToString(),
        "text/xml; charset=utf-8", System.Text.Encoding.UTF8, status);
}
