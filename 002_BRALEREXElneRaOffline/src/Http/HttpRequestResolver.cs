using System.Net.Http.Json;
using BRALEREX.ElneRa.Http;
using ClientFactory = BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Offline.Abstractions;
using BRALEREX.ElneRa.Offline.Exceptions;
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.Offline.Http;

/// <summary>
/// Replays one persisted sync command against the API and returns the new external id, if any.
/// </summary>
public class HttpRequestResolver : IHttpRequestResolver
{
    private readonly ISyncKeyResolver _syncKeyResolver;

    public HttpRequestResolver(ISyncKeyResolver syncKeyResolver)
    {
        _syncKeyResolver = syncKeyResolver;
    }

    // Queue items can carry either a payload for create endpoints or an identifier for action
    // endpoints. The caller already resolved any pending local ids before invoking this method.
    /// <summary>
    /// Sends one sync command to the remote API and returns the generated id when applicable.
    /// </summary>
    public async Task<string?> ResolveAsync(OfflineRequestQueueItem queueItem, HttpClient http,
        CancellationToken cancellationToken = default)
    {
        // The sync key is looked up per item, since each item can act on behalf of a different
        // user.
        var syncKey = await _syncKeyResolver.GetSyncKeyAsync(queueItem.User, cancellationToken);

        using var requestMessage = new HttpRequestMessage(queueItem.Method, queueItem.Url);
        requestMessage.Headers.Add("X-Sync-Behalf-Of", queueItem.User);
        requestMessage.Headers.Add("X-Sync-Key", syncKey);

        // The token is read from shared state, not from the passed client, so after a refresh the
        // retry picks up the new token.
        var accessToken = ClientFactory.HttpContext.Instance.CurrentAccessToken;
        if (!string.IsNullOrWhiteSpace(accessToken))
        {
            requestMessage.Headers.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
        }

        // The body is always sent, including on methods that usually carry none.
        requestMessage.Content = new StringContent(queueItem.WriteDto, System.Text.Encoding.UTF8, "application/json");
        var response = await http.SendAsync(requestMessage, cancellationToken);

        if (response.IsSuccessStatusCode is false)
        {
            // The error body is read before throwing so its details can reach the item's Error
            // field.
            var responseBody = await response.Content.ReadAsStringAsync(cancellationToken);
            object? problemDetails = null;

            if (string.IsNullOrWhiteSpace(responseBody) is false)
            {
                try
                {
                    // Deserializing to object yields a JsonElement, the form SyncHttpException
                    // parses.
                    problemDetails = System.Text.Json.JsonSerializer.Deserialize<object>(responseBody);
                }
                catch (System.Text.Json.JsonException)
                {
                    // Keep the raw response body if the server did not return a structured error payload.
                }
            }

            throw new SyncHttpException(problemDetails, responseBody, response.StatusCode, response.ReasonPhrase);
        }

        var responseBody2 = await response.Content.ReadFromJsonAsync<ResourceResponseBody>(cancellationToken);
        if (responseBody2 != null)
        {
            return responseBody2.Id;
        }

        // A success with a JSON null body gives an empty id; a body that is not JSON throws and
        // fails the item.
        return string.Empty;
    }
}
