/*
 * Checks the clients that the shared HttpContext creates by running them against a LoopbackServer
 * on the local machine. xUnit builds a new instance of this class for each test, so each test
 * configures the singleton again and gets a fresh listener on its own port with an empty request
 * log. Each test first queues the replies, then makes one or more API calls. It then checks the
 * method, path, query and body that the listener recorded, along with what the client parsed from
 * the reply. The last three tests cover the proxy's behaviour: retry, allowed status codes and
 * caching.
 */
using System.Net;
using System.Text;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;
using Microsoft.Extensions.Configuration;

namespace BRALEREX.ElneRa.Tests.Http;

/// <summary>
/// Clients made by the process-wide HttpContext, against a loopback listener. HttpContext is a
/// singleton, so every test that configures it runs in this one collection.
/// </summary>
[Collection("HttpContext")]
public class HttpContextClientTests : IDisposable
{
    /// <summary>
    /// A new listener for each test, so the count of recorded requests starts at zero in every
    /// test.
    /// </summary>
    private readonly LoopbackServer _server = new();

    public HttpContextClientTests()
    {
        // Both configured endpoints point at this test's listener; the update address only adds a
        // sub-path.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["apiGatewayBaseUrl"] = _server.BaseUrl,
            ["updateBaseUrl"] = _server.BaseUrl + "updates/",
        }).Build();
        // Runs before each test body, so every client made in the test uses this listener and not
        // one left configured by an earlier test.
        HttpContext.Instance.Configure(config);
    }

    public void Dispose() => _server.Dispose();

    [Fact]
    public async Task StructureClientSendsPagingQueryAndReadsThePage()
    {
        _server.Respond(200, """{"items":[{"id":"bc1","name":"Flange A"}],"pageNumber":1,"totalCount":1}""");
        // The two arguments are left off, as in the other tests that do not exercise the cache.
        var api = HttpContext.Instance.CreateStructureApi(false, null);

        var page = await api.GetAllBoltConnectionV2Async("t1", skip: 20, take: 10, includeArchived: true);

        var request = Assert.Single(_server.Requests);
        Assert.Equal("GET", request.Method);
        // The tenant id becomes the first path segment, the paging arguments become Pascal-case
        // query names, and the boolean is written in lower case.
        Assert.Equal("/t1/structure/v2/bolt-connection?Skip=20&Take=10&IncludeArchived=true", request.PathAndQuery);
        Assert.Equal("Flange A", Assert.Single(page.Items).Name);
    }

    [Fact]
    public async Task UserManagementClientPostsTheBodyAndReadsTheSyncKey()
    {
        // A 201 is queued; the call returns normally, so the client accepts it as success.
        _server.Respond(201, """{"secret":"s3cr3t","issuedAt":"2024-05-01T10:00:00+00:00","expiresAt":"2024-06-01T10:00:00+00:00"}""");
        var api = HttpContext.Instance.CreateUserManagementApi(false, null);

        var key = await api.SelfCreateSyncKeyV2Async(new UserCreateSyncKeyDto { KeyDurationDays = 30 });

        var request = Assert.Single(_server.Requests);
        Assert.Equal("POST", request.Method);
        Assert.Equal("/user-management/v2/self/sync-key", request.PathAndQuery);
        // The exact match shows that the DTO is written with camel-case names and that only the
        // property that was set appears.
        Assert.Equal("""{"keyDurationDays":30}""", request.Body);
        Assert.Equal("s3cr3t", key.Secret);
        // DateTimeOffset equality compares instants, so the parsed offset only has to describe the
        // same moment.
        Assert.Equal(new DateTimeOffset(2024, 6, 1, 10, 0, 0, TimeSpan.Zero), key.ExpiresAt);
    }

    [Fact]
    public async Task WorkFileImportClientUploadsTheFileAsMultipart()
    {
        _server.Respond(201, """{"id":"wf1","tenantId":"t1","status":"Uploading","unresolvedConflicts":[]}""");
        var api = HttpContext.Instance.CreateWorkFileImportApi();
        // The parameter takes a factory that makes the stream, plus a file name and a content
        // type; the using statement disposes it at the end of the test.
        using var file = new ReplayableFileParameter(() => new MemoryStream(Encoding.UTF8.GetBytes("line-1")), "work.ndjson", "application/x-ndjson");

        var result = await api.UploadWorkFileAsync("t1", file);

        var request = Assert.Single(_server.Requests);
        Assert.Equal("POST", request.Method);
        Assert.Equal("/t1/work-file-import/work-file", request.PathAndQuery);
        Assert.StartsWith("multipart/form-data; boundary=", request.ContentType);
        // The part for the upload is named file and carries the given file name; its content
        // appears in the raw body.
        Assert.Contains("name=file; filename=work.ndjson", request.Body);
        Assert.Contains("line-1", request.Body);
        Assert.Equal(WorkFileStatuses.Uploading, result.Status);
    }

    [Fact]
    public async Task TaggedHardwareClientPostsTheMeasurementToTheBolt()
    {
        _server.Respond(200, """{"id":"b1","currentTag":{"tagId":"E004"}}""");
        var api = HttpContext.Instance.CreateProjectManagementApi(false, null);

        // The bolt id comes before the tenant id in the arguments, but the tenant goes first in
        // the path, as the assertion on the path shows.
        var bolt = await api.RecordReferenceBoltMeasurementV2Async("b1", "t1", new RecordMeasurementDto { CalibrationId = "c1", TimeOfFlightNs = 12.5 });

        var request = Assert.Single(_server.Requests);
        Assert.Equal("POST", request.Method);
        Assert.Equal("/t1/tagged-hardware/v2/bolt/b1/reference-measurement", request.PathAndQuery);
        Assert.Contains("\"calibrationId\":\"c1\"", request.Body);
        Assert.Contains("\"timeOfFlightNs\":12.5", request.Body);
        Assert.Equal("E004", bolt.CurrentTag.TagId);
    }

    [Fact]
    public async Task ProxyRetriesAServerErrorAndReportsTheRetry()
    {
        // The first request gets the 503 and the retry gets the 200; because the last reply
        // repeats, any further request would also get the 200.
        _server.Respond(503, """{"title":"Busy"}""");
        _server.Respond(200, """{"id":"p1","name":"Bridge"}""");
        var retries = new List<HttpStatusCode>();
        Action<(Exception, HttpStatusCode statusCode, string, string)> onRetry = e => retries.Add(e.statusCode);
        // The event belongs to the singleton, so the finally block removes the handler to keep it
        // from collecting retries in other tests.
        HttpContext.Instance.OnRetry += onRetry;
        try
        {
            var api = HttpContext.Instance.CreateStructureApi(false, null);

            var project = await api.GetProjectV2Async("p1", "t1");

            Assert.Equal("Bridge", project.Name);
            Assert.Equal(2, _server.Requests.Count);
            // Only the failed attempt is reported; the successful second request raises no retry.
            Assert.Equal([HttpStatusCode.ServiceUnavailable], retries);
        }
        finally
        {
            HttpContext.Instance.OnRetry -= onRetry;
        }
    }

    [Fact]
    public async Task ProxyPassesAnAllowedStatusAndThrowsOnOthers()
    {
        // A single 404 is queued and then repeated, so both calls below receive it.
        _server.Respond(404, """{"title":"No such EULA"}""");

        // Passing NotFound as an allowed status makes this call return without throwing.
        await HttpContext.Instance.CreateUserManagementApi(false, null, HttpStatusCode.NotFound).SelfSignEulaV2Async("e1");
        // A client made without the allowed status throws on the same 404, and the exception
        // carries the status code.
        var error = await Assert.ThrowsAsync<BRALEREX_ElneRa_Http_UserManagement_ApiException>(
            () => HttpContext.Instance.CreateUserManagementApi(false, null).SelfSignEulaV2Async("e1"));

        Assert.Equal(404, error.StatusCode);
        Assert.Equal("/user-management/v2/self/eula/e1/sign", _server.Requests.First().PathAndQuery);
    }

    [Fact]
    public async Task ProxyAnswersARepeatedCallFromTheCacheWhenAsked()
    {
        // A new id for each run, so that no entry cached by another test can answer these calls.
        var id = Guid.NewGuid().ToString();
        _server.Respond(200, """{"id":"x","name":"Cached"}""");

        // Both cached clients make the same call within the one-minute lifetime, so the second
        // call is answered from the cache and returns the very same object.
        var first = await HttpContext.Instance.CreateStructureApi(true, TimeSpan.FromMinutes(1)).GetProjectV2Async(id, "t1");
        var second = await HttpContext.Instance.CreateStructureApi(true, TimeSpan.FromMinutes(1)).GetProjectV2Async(id, "t1");
        // The uncached client goes to the server, which brings the total to two requests: the
        // first cached call and this one.
        await HttpContext.Instance.CreateStructureApi(false, null).GetProjectV2Async(id, "t1");

        Assert.Same(first, second);
        Assert.Equal(2, _server.Requests.Count);
    }
}
