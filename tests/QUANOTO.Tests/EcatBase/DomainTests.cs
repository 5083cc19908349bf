/*
 * Unit tests for the domain library. They cover XML and CSV round trips through memory and temp
 * files, member copying with difference lists, extension conversions, a change-detecting cache and
 * the Result error flag. A REST client base is exercised against a local HttpListener. Its
 * background loop records each request as method, path, key header and body, and it replies by
 * method and path. The assertions read that record in request order.
 */
using System.ComponentModel;
using System.Net;
using System.Text;
using QUANOTO.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects;
using QUANOTO.Domain.Types;
using Xunit;

namespace QUANOTO.Tests.EcatBase;

using Unit = QUANOTO.Domain.Objects.Unit;

// 044 QUANOTO.Domain: serialization, copies, conversions, Result and the REST client base.
public class DomainTests
{
    /// <summary>
    /// Only Slow has a Description attribute, so Fast falls back to its member name.
    /// </summary>
    public enum Speed { [Description("Slow speed")] Slow = 1, Fast = 2 }

    [Fact]
    public void Serialize_RoundTripsThroughCloneFileAndCsv()
    {
        var part = new Part { ID = 7, Number = "P-7", Description = "Belt" };
        // DeepClone returns object: a distinct instance with equal values.
        var clone = (Part)Serialize.DeepClone(part);
        Assert.NotSame(part, clone);
        Assert.Equal(("P-7", "Belt", 7L), (clone.Number, clone.Description, clone.ID));
        // Each property is written as an element named after it.
        Assert.Contains("<Number>P-7</Number>", Serialize.SerializeToString(part));

        string dir = Directory.CreateTempSubdirectory().FullName;
        string xml = Path.Combine(dir, "part.xml"), csv = Path.Combine(dir, "parts.csv");
        Serialize.SerializeToFile(part, xml);
        Assert.Equal("Belt", ((Part)Serialize.DeserializeFromFile(typeof(Part), xml)).Description);

        Serialize.SerializeToCSVFile(new[] { part, new Part { ID = 8, Number = "P-8", LongviewNumber = "L8", Description = "Pulley" } }, csv);
        // The header follows property declaration order and ends with a trailing comma.
        Assert.Equal("ID,Number,LongviewNumber,Description,", File.ReadLines(csv).First());
        // A prototype instance tells the reader which row type to build.
        var rows = Serialize.DeserializeFromCSVFile(new Part(), csv).Cast<Part>().ToList();
        Assert.Equal(new long[] { 7, 8 }, rows.Select(r => r.ID));
        Assert.Equal("L8", rows[1].LongviewNumber);
    }

    [Fact]
    public void CopyCat_CopiesMatchingMembersAndListsDifferences()
    {
        var copy = (Part)CopyCat.Copy<Part, Part>(new Part { ID = 1, Number = "A" });
        Assert.Equal((1L, "A"), (copy.ID, copy.Number));

        var a = new Part { ID = 1, Number = "A", Description = "x" };
        var b = new Part { ID = 1, Number = "B" };
        // Only the differing members are listed: ID matches, and Description differs ("x" against
        // null).
        Assert.Equal(new[] { "Number", "Description" }, CopyCat.GetDifferencesInValues(a, b));
        // Description is named as excluded, so it stays null while Number is copied.
        CopyCat.Copy(a, b, new[] { "Description" });
        Assert.Equal(("A", (string)null), (b.Number, b.Description));

        // A reference member is deep-copied into its own type.
        var unit = new Unit { Parts = new List<Part> { new Part { Number = "P-1" } } };
        var unitCopy = (Unit)CopyCat.Copy<Unit, Unit>(unit);
        Assert.Equal("P-1", Assert.Single(unitCopy.Parts).Number);
        // The list element is a new Part, not the original reference.
        Assert.NotSame(unit.Parts.Single(), unitCopy.Parts.Single());
    }

    [Fact]
    public void Extensions_ConvertStringsObjectsAndEnums()
    {
        // The space is skipped and the trailing x dropped, so "1 2.5x" gives 12.5.
        Assert.Equal(12.5, "1 2.5x".Val());
        Assert.Equal(new[] { 12, 345 }, "a12b345".Numbers());
        // Sign and unit text are dropped, giving 12.5 rather than −12.5.
        Assert.Equal(12.5m, "-12.5 kW".Numeric());
        // To<int> on int.MaxValue text is asserted to give 0.
        Assert.Equal(0, "2147483647".To<int>());
        // Unparseable text returns the supplied default, 5.
        Assert.Equal(5, "x".To<int?>(5));
        Assert.Equal(Speed.Fast, "Fast".To<Speed>());
        Assert.Equal("Slow speed", Speed.Slow.Description());
        Assert.Equal("Fast", Speed.Fast.Description());
        Assert.Equal("P-9", new Part { Number = "P-9" }.ToDictionary()["Number"]);
    }

    [Fact]
    public void CachingObject_ReportsWhetherValuesStillMatch()
    {
        var part = new Part { Number = "A", Description = "d" };
        var cache = new CachingObject();
        // The first check on an unseen object is false and the unchanged repeat is true.
        Assert.False(cache.IsCovered(part));
        Assert.True(cache.IsCovered(part));
        part.Description = "e";
        Assert.False(cache.IsCovered(part));
        part.Number = "B";
        // With Number named in the call, the check passes even though Number changed since the
        // last call.
        Assert.True(cache.IsCovered(part, "Number"));
    }

    [Fact]
    public void Result_IsErrorFollowsError()
    {
        // IsError follows whether Error is non-null on each read.
        var r = new Result { Error = new InvalidOperationException("x") };
        Assert.True(r.IsError);
        r.Error = null;
        Assert.False(r.IsError);
        Assert.True(new Result(true, "t").IsError);
    }

    sealed class PartService : RestBaseServiceV2
    {
        public PartService(string url) : base(url, new KeyValuePair<string, string>("X-Key", "k1")) { }
        public Part GetPart(string id) => Get<Part>("parts/" + id);
        public string GetText() => Get<string>("");
        public Part Save(Part p) => Post<Part>("parts", p);
        public Part Update(Part p) => Put<Part>("parts", p);
        /// <summary>
        /// Replaces the key header value that later requests send.
        /// </summary>
        public void SetKey(string key) => CrudHeaders(new KeyValuePair<string, string>("X-Key", key));
    }

    [Fact]
    public void RestBaseServiceV2_GetsAndPostsJsonWithStoredHeaders()
    {
        using var listener = new HttpListener();
        // A random loopback port; the test assumes it is free.
        int port = new Random().Next(20000, 40000);
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var seen = new List<string>();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var ctx = await listener.GetContextAsync();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                seen.Add($"{ctx.Request.HttpMethod} {ctx.Request.Url.AbsolutePath} {ctx.Request.Headers["X-Key"]} {body}");
                // PUT gets an empty body and POST gets its body echoed plus an HTML tail. A GET on
                // the base path gets plain text, and any other GET gets Part JSON.
                string reply = ctx.Request.HttpMethod == "PUT" ? "" : ctx.Request.HttpMethod == "POST" ? body + "<!DOCTYPE html><html/>"
                    : ctx.Request.Url.AbsolutePath.EndsWith("/api") ? "plain text" : "{\"ID\":5,\"Number\":\"N5\"}";
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(bytes);
                ctx.Response.Close();
            }
        });

        using var svc = new PartService($"http://127.0.0.1:{port}/api");
        Assert.Equal("N5", svc.GetPart("5").Number);
        // An empty relative path hits /api itself, and the non-JSON reply comes back as the
        // string.
        Assert.Equal("plain text", svc.GetText());
        svc.SetKey("k2");
        // The echo starts with the sent JSON, so ID 9 is read back despite the HTML after it.
        Assert.Equal(9, svc.Save(new Part { ID = 9 }).ID);
        // seen[0] is the first GET with k1, seen[1] is the text GET, and seen[2] is the POST made
        // after the switch to k2.
        Assert.StartsWith("GET /api/parts/5 k1", seen[0]);
        Assert.StartsWith("POST /api/parts k2 {", seen[2]);
        // An update answered with an empty body (no content) is no error.
        Assert.Null(svc.Update(new Part { ID = 9 }));
        listener.Stop();
    }
}
