/*
 * Fills the work-file import API contract for offline use, where no member does any work. Each
 * method throws NotSupportedOfflineException named after itself, so a caller can tell which
 * operation was attempted. The class keeps no state and reads no local store.
 */
using BRALEREX.ElneRa.Http.WorkFileImport;

namespace BRALEREX.ElneRa.OfflineResolver.Clients;

using System.Net.Http;
using Exceptions;

public sealed class OfflineWorkFileImportApi : IWorkFileImportApi
{
    /// <summary>
    /// The file argument is never read; the throw happens on the call itself because the method is
    /// not async.
    /// </summary>
    public Task<WorkFileFullResponseDto> UploadWorkFileAsync(string tenantId, FileParameter file = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(UploadWorkFileAsync));
    }

    /// <summary>
    /// The sorting, date-range, status and paging arguments are ignored; the call fails regardless
    /// of what is passed.
    /// </summary>
    public Task<WorkFileSimpleResponseDtoPageDto> GetWorkFilesAsync(string tenantId, string? sortBy = null, bool? ascending = null, DateTimeOffset? uploadedAtFrom = null, DateTimeOffset? uploadedAtTo = null, DateTimeOffset? generatedAtFrom = null, DateTimeOffset? generatedAtTo = null, WorkFileStatuses? status = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetWorkFilesAsync));
    }

    public Task<WorkFileFullResponseDto> GetWorkFileByIdAsync(string id, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetWorkFileByIdAsync));
    }

    public Task<ICollection<WorkFileConflictResponseDto>> GetWorkFileConflictsAsync(string id, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetWorkFileConflictsAsync));
    }

    public Task<WorkFileConflictResponseDto> GetWorkFileConflictByIdAsync(string id, string conflictId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetWorkFileConflictByIdAsync));
    }

    public Task<WorkFileConflictResponseDto> GetWorkFileConflictByActionIdAsync(string id, string actionId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetWorkFileConflictByActionIdAsync));
    }

    public Task<WorkFileConflictResponseDto> ResolveWorkFileConflictAsync(string id, string conflictId, string tenantId, ResolveWorkFileConflictRequestDto? body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ResolveWorkFileConflictAsync));
    }

    /// <summary>
    /// Downloading needs the server too; no FileResponse is ever produced offline.
    /// </summary>
    public Task<FileResponse> DownloadWorkFileAsync(string id, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(DownloadWorkFileAsync));
    }
}
