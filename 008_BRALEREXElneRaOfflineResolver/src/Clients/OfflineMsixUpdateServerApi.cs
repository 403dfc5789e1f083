/*
 * Implements the MSIX update-server client for offline mode, where none of the update queries can
 * be answered. Every query method throws NotSupportedOfflineException instead of returning a task.
 * The constructor still prepares an OfflineApiResponse tied to this client's OnException event.
 */
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using BRALEREX.ElneRa.OfflineResolver.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using System.Net;

namespace BRALEREX.ElneRa.OfflineResolver.Clients;

internal class OfflineMsixUpdateServerApi : IMsixUpdateServerApi
{
    readonly OfflineApiResponse Response;
    public OfflineMsixUpdateServerApi()
    {
        // The lambda reads OnException each time it is invoked, so handlers subscribed after
        // construction are still reached. An empty allowed-status list means no null result counts
        // as expected.
        Response = new OfflineApiResponse(Strings.offline_api_msix_update, Array.Empty<HttpStatusCode>(), () => OnException);
    }

    public event Action<(Exception ex, HttpStatusCode status, string api, string details)>? OnException;

    public Task<MajorVersion?> GetLatestMajorVersionAsync()
    {
        throw new NotSupportedOfflineException();
    }

    public Task<MajorVersionInfo?> GetMajorVersionInfoAsync(int majorVersion)
    {
        throw new NotSupportedOfflineException();
    }

    public Task<MajorVersion?> GetMinMajorVersionAsync()
    {
        throw new NotSupportedOfflineException();
    }

    public Task<string?> GetPromptExcludesAsync()
    {
        throw new NotSupportedOfflineException();
    }
}
