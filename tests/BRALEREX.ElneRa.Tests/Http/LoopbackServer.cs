using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BRALEREX.ElneRa.Http.ClientFactory;
using Microsoft.Extensions.Configuration;

namespace BRALEREX.ElneRa.Tests.Http;

/// <summary>
/// An HTTP listener on 127.0.0.1 and a free port that records each request and answers with the
/// queued responses in turn (the last one repeats).
/// </summary>
public sealed class LoopbackServer : IDisposable
{
    public sealed record Request(string Method, string PathAndQuery, string ContentType, string Body, string Authorization = "");

    private readonly HttpListener _listener = new();
    private readonly ConcurrentQueue<(int Status, string Body)> _responses = new();
    private (int Status, string Body) _last = (200, "{}");

    public ConcurrentQueue<Request> Requests { get; } = new();
    public string BaseUrl { get; }

    public LoopbackServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(BaseUrl);
        _listener.Start();
        _ = Task.Run(ServeAsync);
    }

    /// <summary>
    /// Each answer waits for this task, so a test can act while a request is pending.
    /// </summary>
    public Task Hold { get; set; } = Task.CompletedTask;

    /// <summary>
    /// Points the process-wide HttpContext, the API and the update server alike, at baseUrl.
    /// </summary>
    public static void PointHttpContextAt(string baseUrl) => HttpContext.Instance.Configure(new ConfigurationBuilder()
        .AddInMemoryCollection(new Dictionary<string, string?> { ["apiGatewayBaseUrl"] = baseUrl, ["updateBaseUrl"] = baseUrl })
        .Build());

    public void Respond(int status, string body) => _responses.Enqueue((status, body));

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                Requests.Enqueue(new Request(context.Request.HttpMethod, context.Request.RawUrl ?? "",
                    context.Request.ContentType ?? "", await reader.ReadToEndAsync(), context.Request.Headers["Authorization"] ?? ""));
            }
            await Hold;
            if (_responses.TryDequeue(out var next)) _last = next;
            var bytes = Encoding.UTF8.GetBytes(_last.Body);
            context.Response.StatusCode = _last.Status;
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
