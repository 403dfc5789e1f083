/*
 * Hands out the shared HttpContext client and refreshes its access token through the handler
 * registered on that context.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Offline.Abstractions;

namespace BRALEREX.ElneRa.OfflineResolver.Implementations;

public class HttpClientProvider : IHttpClientProvider
{
	public HttpClient Client()
		=> HttpContext.Instance.GetClient();

	/// <summary>
	/// Returns false when no handler is registered. The handler takes no token, so cancellation is
	/// checked only after it returns. A blank token clears the stored one and yields false.
	/// </summary>
	public async Task<bool> RefreshAccessTokenAsync(CancellationToken cancellationToken = default)
	{
		Func<Task<string>>? refreshAccessTokenHandler = HttpContext.Instance.RefreshAccessTokenHandler;
		if (refreshAccessTokenHandler is null)
			return false;

		string accessToken = await refreshAccessTokenHandler();

		cancellationToken.ThrowIfCancellationRequested();

		if (string.IsNullOrWhiteSpace(accessToken))
		{
			HttpContext.Instance.ClearAccessToken();
			return false;
		}

		HttpContext.Instance.SetAccessToken(accessToken);

		return true;
	}
}
