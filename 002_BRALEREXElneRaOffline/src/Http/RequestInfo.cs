/*
 * Mutable value type grouping an HTTP method, a URL and a user name.
 */
namespace BRALEREX.ElneRa.Offline.Http;

public struct RequestInfo
{
    public HttpMethod Method { get; set; }
    public string Url { get; set; }
    public string User { get; set; }
}
