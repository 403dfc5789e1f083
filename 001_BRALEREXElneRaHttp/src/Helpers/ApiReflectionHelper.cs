using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace BRALEREX.ElneRa.Http.Helpers;

public static class ApiReflectionHelper
{
    /// <summary>
    ///     Run an arbitrary API client call and return the computed HTTP method and URL.
    /// </summary>
    /// <typeparam name="TClient">Your API client interface</typeparam>
    /// <param name="baseUrl">Any base URL; it simply won't matter</param>
    /// <param name="apiCall">Lambda invoking some method on TClient</param>
    public static async Task<(HttpMethod Method, Uri Url)> GetMethodAndUrlAsync<TClient>(Func<TClient, Task> apiCall,
        Func<HttpClient, TClient> clientFactory, string baseUrl, CancellationToken ct = default)
    {
        // 1) hook up our capture handler
        var capture = new CaptureHandler();
        // baseUrl must be absolute or the Uri constructor throws; relative routes in the client
        // resolve against it.
        var httpClient = new HttpClient(capture)
        {
            BaseAddress = new Uri(baseUrl, UriKind.Absolute)
        };

        // 2) new up the client
        TClient client = clientFactory(httpClient);

        // 3) fire off the call (we swallow all exceptions)
        try
        {
            // If the call sends more than one request, the last one is reported.
            await apiCall(client).ConfigureAwait(false);
        }
        catch
        {
            // ignore any errors from the handler
        }

        // 4) pull the last request
        var req = capture.LastRequest
                  ?? throw new InvalidOperationException(
                      "No HTTP request was captured. " +
                      "Did your method actually call SendAsync?");

        // 5) return the captured method and URL
        return (req.Method, req.RequestUri!);
    }
}

/// <summary>
/// Dummy handler that stores the last HttpRequestMessage and fakes a 200 OK.
/// </summary>
public class CaptureHandler : DelegatingHandler
{
    public HttpRequestMessage? LastRequest { get; private set; }

    /// <summary>
    /// The inner HttpClientHandler is never reached because SendAsync does not call base.
    /// </summary>
    public CaptureHandler() : base(new HttpClientHandler())
    {
    }

    protected override Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // The request is only stored, never sent; the "{}" reply lets JSON clients deserialize
        // without failing.
        LastRequest = request;

        // we never really want to return data, but the client needs *something*:
        return Task.FromResult(
            new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent("{}", System.Text.Encoding.UTF8, "application/json")
            });
    }
}
