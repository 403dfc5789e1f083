/*
 * Declares access to an HttpClient and an asynchronous access-token refresh that reports success.
 */
namespace BRALEREX.ElneRa.Offline.Abstractions;

public interface IHttpClientProvider
{
    HttpClient Client();
    Task<bool> RefreshAccessTokenAsync(CancellationToken cancellationToken = default);
}
