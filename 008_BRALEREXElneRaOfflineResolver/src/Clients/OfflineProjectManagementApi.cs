/*
 * Implements IProjectManagementApi for offline use by answering a few reads from local
 * DatabaseCollection stores and turning every other call into a notification. The two
 * database-backed methods await static DatabaseCollection<T> queries and return the results
 * unchanged, so any error from the store reaches the caller when it awaits, without going through
 * OnException. The other methods build a new Exception, report it through OnException with
 * BadRequest and their own name, then return an already completed task. No method changes instance
 * state, so calls need no particular order.
 */
using System.Linq.Expressions;
using System.Net;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.Http.ProjectManagement;
using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.OfflineResolver.Clients;

/// <summary>
/// Serves the project-management API from the local database while offline. Only the directory
/// listing and single hardware-collection reads touch stored data. Every other member raises
/// OnException and returns either a completed task holding null or an empty list.
/// </summary>
public class OfflineProjectManagementApi(
    OfflineActionQueuer offlineActionQueuer,
    HttpStatusCode[] allowedStatuses
) : IProjectManagementApi
{
    private readonly OfflineActionQueuer _offlineActionQueuer = offlineActionQueuer;

    private HttpStatusCode[] _allowedStatuses { get; set; } = allowedStatuses;

    /// <summary>
    /// Handlers receive a tuple of the exception, a status code, the calling member's name and a
    /// user-facing message. In the shown methods the status is always BadRequest and the message is
    /// always the same text, so actionName is the only field that tells which call failed.
    /// </summary>
    public event Action<(
        Exception ex,
        HttpStatusCode statusCode,
        string actionName,
        string message
    )>? OnException;

    /// <summary>
    /// Creation cannot be queued or stored here, so the body is dropped and no local record is
    /// made; a caller that needs the new tree must retry when back online.
    /// </summary>
    public Task<HardwareCollectionReadDtoTreeChangeDto> CreateHardwareCollectionAsync(
        string tenantId,
        HardwareCollectionPostDto body,
        CancellationToken cancellationToken = default
    )
    {
        // The handler runs synchronously on the caller's thread before the task is returned, so
        // subscribers see the failure before the caller awaits. With no subscribers, the
        // null-conditional call skips the notification and the method still returns normally.
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(CreateHardwareCollectionAsync),
                "Does not support offline use"
            )
        );
        // The returned Task is completed and holds null, so a caller that awaits it gets null;
        // check the result or listen to OnException first.
        return Task.FromResult<HardwareCollectionReadDtoTreeChangeDto>(null!);
    }

    /// <summary>
    /// Same pattern as CreateHardwareCollectionAsync: the project body is discarded, OnException
    /// fires, and the awaited result is null.
    /// </summary>
    public Task<ProjectReadDtoTreeChangeDto> CreateProjectAsync(
        string tenantId,
        ProjectPostDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(CreateProjectAsync),
                "Does not support offline use"
            )
        );
        // The null-forgiving operator only silences the nullable warning; the value reaching the
        // caller is still null.
        return Task.FromResult<ProjectReadDtoTreeChangeDto>(null!);
    }

    /// <summary>
    /// Deletion is not applied locally, so the stored directory listing returned by
    /// GetDirectoriesInOrganizationAsync keeps showing the entry while offline.
    /// </summary>
    public Task<DirectoryEntryRootReadDto> DeleteHardwareCollectionAsync(
        string hardwareCollectionId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(DeleteHardwareCollectionAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<DirectoryEntryRootReadDto>(null!);
    }

    public Task<DirectoryEntryRootReadDto> DeleteProjectAsync(
        string projectId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(DeleteProjectAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<DirectoryEntryRootReadDto>(null!);
    }

    /// <summary>
    /// Duplicate and move requests carry a MoveLocationDto target, which is ignored here along with
    /// the source id.
    /// </summary>
    public Task<DirectoryEntryRootReadDto> DuplicateHardwareCollectionAsync(
        string hardwareCollectionId,
        string tenantId,
        MoveLocationDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(DuplicateHardwareCollectionAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<DirectoryEntryRootReadDto>(null!);
    }

    public Task<DirectoryEntryRootReadDto> DuplicateProjectAsync(
        string projectId,
        string tenantId,
        MoveLocationDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(DuplicateProjectAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<DirectoryEntryRootReadDto>(null!);
    }

    /// <summary>
    /// None of the filter or paging arguments are read; whatever they hold, the result is the same
    /// empty list.
    /// </summary>
    public Task<ICollection<DomainEventRecord>> FetchEventsAsync(
        string domain,
        string? domainReferenceId,
        string tenantId,
        string eventAction,
        DateTimeOffset? startDate = null,
        DateTimeOffset? endDate = null,
        string? sortBy = "",
        int? pageIndex = null,
        int? pageSize = null,
        bool? ascending = null,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(FetchEventsAsync),
                "Does not support offline use"
            )
        );
        // The collection expression builds a new empty collection on each call, so a caller that
        // adds to it does not affect later results.
        return Task.FromResult<ICollection<DomainEventRecord>>([]);
    }

    /// <summary>
    /// This method reads stored data without raising OnException, even when nothing has been
    /// stored.
    /// </summary>
    public async Task<ICollection<DirectoryEntryRootReadDto>> GetDirectoriesInOrganizationAsync(
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        // The read is not filtered by tenantId and does not receive cancellationToken, so the
        // result is the whole stored collection for this type. Example: with directories from two
        // tenants in the store, both come back for either tenant id.
        return await DatabaseCollection<DirectoryEntryRootReadDto>.GetAllAsync();
    }

    /// <summary>
    /// Fetching a single directory is not supported even though the listing above is. A caller
    /// needing one root offline can search the GetDirectoriesInOrganizationAsync result instead.
    /// </summary>
    public Task<DirectoryEntryRootReadDto> GetDirectoryAsync(
        string directoryRootId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetDirectoryAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<DirectoryEntryRootReadDto>(null!);
    }

    /// <summary>
    /// One of the two stored-data reads. A miss is not reported through OnException, so callers
    /// relying on that event for failures will not hear about it here.
    /// </summary>
    public async Task<HardwareCollectionReadDto> GetHardwareCollectionAsync(
        string hardwareCollectionId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        // The lambda captures hardwareCollectionId and matches it against each stored item's Id
        // with ordinal string equality, so ids that differ only in case do not match.
        return await DatabaseCollection<HardwareCollectionReadDto>.GetOneAsync(
            x => x.Id == hardwareCollectionId
        );
    }

    /// <summary>
    /// QR images are not cached locally, so the FileResponse is null and a caller must check it
    /// before reading its stream.
    /// </summary>
    public Task<FileResponse> GetHardwareCollectionQrCodeImageAsync(
        string hardwareCollectionId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetHardwareCollectionQrCodeImageAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<FileResponse>(null!);
    }

    /// <summary>
    /// Despite the name, this returns a single HardwareCollectionReadDto rather than a collection,
    /// as the interface declares. Offline it yields null.
    /// </summary>
    public Task<HardwareCollectionReadDto> GetHardwareCollectionsInOrganizationAsync(
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetHardwareCollectionsInOrganizationAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<HardwareCollectionReadDto>(null!);
    }

    /// <summary>
    /// Unlike GetHardwareCollectionAsync, single project reads are not served from the local store,
    /// so a project opened offline yields null.
    /// </summary>
    public Task<ProjectReadDto> GetProjectAsync(
        string projectId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetProjectAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<ProjectReadDto>(null!);
    }

    public Task<FileResponse> GetProjectQrCodeImageAsync(
        string projectId,
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetProjectQrCodeImageAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<FileResponse>(null!);
    }

    public Task<ICollection<ProjectReadDto>> GetProjectsInOrganizationAsync(
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(GetProjectsInOrganizationAsync),
                "Does not support offline use"
            )
        );
        // Like FetchEventsAsync, this returns an empty completed list instead of null, so
        // callers can enumerate it directly.
        return Task.FromResult<ICollection<ProjectReadDto>>([]);
    }

    /// <summary>
    /// Move results are null, so a caller that updates its tree from the returned move DTO must
    /// skip that step offline.
    /// </summary>
    public Task<HardwareCollectionReadDtoTreeMoveDto> MoveHardwareCollectionAsync(
        string hardwareCollectionId,
        string tenantId,
        MoveLocationDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(MoveHardwareCollectionAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<HardwareCollectionReadDtoTreeMoveDto>(null!);
    }

    public Task<ProjectReadDtoTreeMoveDto> MoveProjectAsync(
        string projectId,
        string tenantId,
        MoveLocationDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(MoveProjectAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<ProjectReadDtoTreeMoveDto>(null!);
    }

    /// <summary>
    /// Purge reports BadRequest and returns an empty event list, so a caller cannot tell from the
    /// result alone whether anything was purged; OnException is the only signal.
    /// </summary>
    public Task<ICollection<DomainEventRecord>> PurgeAsync(
        string tenantId,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(PurgeAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<ICollection<DomainEventRecord>>([]);
    }

    /// <summary>
    /// Updates are neither stored nor queued here; the put body is discarded and the caller gets
    /// null.
    /// </summary>
    public Task<HardwareCollectionReadDtoTreeChangeDto> UpdateHardwareCollectionAsync(
        string hardwareCollectionId,
        string tenantId,
        HardwareCollectionPutDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(UpdateHardwareCollectionAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<HardwareCollectionReadDtoTreeChangeDto>(null!);
    }

    /// <summary>
    /// Last of the unsupported operations; it behaves exactly like UpdateHardwareCollectionAsync,
    /// with its own name passed as actionName.
    /// </summary>
    public Task<ProjectReadDtoTreeChangeDto> UpdateProjectAsync(
        string projectId,
        string tenantId,
        ProjectPutDto body,
        CancellationToken cancellationToken = default
    )
    {
        OnException?.Invoke(
            (
                new Exception("No offline support"),
                HttpStatusCode.BadRequest,
                nameof(UpdateProjectAsync),
                "Does not support offline use"
            )
        );
        return Task.FromResult<ProjectReadDtoTreeChangeDto>(null!);
    }
}
