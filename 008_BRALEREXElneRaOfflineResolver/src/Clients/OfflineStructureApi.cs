/*
 * Implements the structure API for offline use: two read calls are answered from local database
 * collections, and every other member throws NotSupportedOfflineException. Both reads hand their
 * pending database query to a single OfflineApiResponse built in the constructor. That wrapper is
 * created with the label "Structure", the same allowed-status array this class keeps, and a getter
 * for the OnException event. Construction must finish before any read runs, because the reads go
 * through the wrapper.
 */
using System.Net;
using BRALEREX.ElneRa.Http.Structure;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System;
using BRALEREX.ElneRa.Database;
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using System.Net.Http;
using System.Text.Json;
using BRALEREX.ElneRa.Offline;
using BRALEREX.ElneRa.OfflineResolver.Helpers;
using System.Linq.Expressions;
using BRALEREX.ElneRa.Http;

namespace BRALEREX.ElneRa.OfflineResolver.Clients
{
    /// <summary>
    /// Each interface member either forwards a local query to the shared wrapper or throws at once,
    /// so no call here issues a network request.
    /// </summary>
    public class OfflineStructureApi : IStructureApi
    {
        private readonly OfflineActionQueuer _offlineActionQueuer;
        /// <summary>
        /// Built once per instance and shared by both supported reads, so they report through the
        /// same label, status list and exception event.
        /// </summary>
        private readonly OfflineApiResponse Response;

        /// <summary>
        /// The same array reference is passed to the wrapper in the constructor.
        /// </summary>
        private HttpStatusCode[] _allowedStatuses { get; set; }
        public OfflineStructureApi(OfflineActionQueuer offlineActionQueuer, HttpStatusCode[] allowedStatuses)
        {
            _offlineActionQueuer = offlineActionQueuer;
            _allowedStatuses = allowedStatuses;
            // The lambda reads the event's backing delegate each time it is invoked. Handlers
            // subscribed after construction are therefore still seen. Passing OnException directly
            // would capture its value at this moment, which is null before anyone subscribes.
            Response = new("Structure", allowedStatuses, () => OnException);
        }

        #region Offline Supported
        #region Get Functions
        /// <summary>
        /// The result is looked up only by matching Id against boltConnectionId. tenantId,
        /// includeArchived and cancellationToken take no part in the query or the wrapper call.
        /// </summary>
        public Task<BoltConnectionReadDto> GetBoltConnectionV2Async(string boltConnectionId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            // The query task is started here and handed to Wrap along with the requested id.
            // Whatever Wrap produces is returned unchanged.
            return Response.Wrap
            (
                OfflineDatabaseCollection<BoltConnectionReadDto>.GetOneAsync(x => x.Id == boltConnectionId),
                boltConnectionId
            );
        }
        #endregion

        #region Get All Functions
        /// <summary>
        /// GetAllAsync is called with no filter, so the returned collection is whatever the local
        /// TreeNodeReadDto collection holds. includeArchived and cancellationToken are not
        /// consulted.
        /// </summary>
        public Task<ICollection<TreeNodeReadDto>> GetAllRootProjectDirectoryTreeV2Async(string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            // tenantId is the second argument to Wrap here, in the slot where the single-item read
            // passes the entity id.
            return Response.Wrap
            (
                OfflineDatabaseCollection<TreeNodeReadDto>.GetAllAsync(),
                tenantId
            );
        }


        #endregion

        /// <summary>
        /// The tuple carries the exception together with a status code, URL and content. The
        /// wrapper receives this event only through the getter built in the constructor, so
        /// subscribing here is the way to observe its reports.
        /// </summary>
        public event Action<(Exception exception, HttpStatusCode statusCode, string url, string content)>? OnException;
        #endregion

        #region Offline Unsupported 

        #region Create Commands
        /// <summary>
        /// The unsupported members are not async, so the exception is raised synchronously at the
        /// call, before any task exists. A caller sees it even if it never awaits the result.
        /// </summary>
        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> ArchiveBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            // nameof keeps the reported member name in step with the method if it is renamed.
            throw new NotSupportedOfflineException(nameof(ArchiveBoltConnectionV2Async));
        }

        public Task<TreeImpacted> ArchiveProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(ArchiveProjectV2Async));
        }

        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> CreateBoltConnectionV2Async(string tenantId, BoltConnectionCreateDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(CreateBoltConnectionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> CreateProjectV2Async(string tenantId, ProjectCreateDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(CreateProjectV2Async));
        }

        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> DuplicateBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(DuplicateBoltConnectionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> DuplicateProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(DuplicateProjectV2Async));
        }

        public Task<TreeImpacted> EraseBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(EraseBoltConnectionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> EraseProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(EraseProjectV2Async));
        }
        #endregion

        #region Get Commands 
        /// <summary>
        /// Offline reads cover only single bolt connections and the root directory tree. A project
        /// fetched here or below throws like any write.
        /// </summary>
        public Task<ICollection<ProjectReadDto>> GetAllRootProjectV2Async(string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetAllRootProjectV2Async));
        }

        /// <summary>
        /// The QR image reads throw as well, so no FileResponse is ever produced offline.
        /// </summary>
        public Task<FileResponse> GetBoltConnectionQrImageV2Async(string boltConnectionId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetBoltConnectionQrImageV2Async));
        }

        public Task<FileResponse> GetProjectQrImageV2Async(string projectId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetProjectQrImageV2Async));
        }

        public Task<ProjectReadDto> GetProjectV2Async(string projectId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetProjectV2Async));
        }
        #endregion

        #region Patch Commands
        /// <summary>
        /// Position patches would change the tree that GetAllRootProjectDirectoryTreeV2Async reads
        /// locally, but they are refused rather than applied to the local collection.
        /// </summary>
        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> PatchBoltConnectionDirectoryPositionV2Async(string boltConnectionId, string tenantId, TreeNodePositionWriteDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(PatchBoltConnectionDirectoryPositionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> PatchProjectsDirectoryPositionV2Async(string projectId, string tenantId, TreeNodePositionWriteDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(PatchProjectsDirectoryPositionV2Async));
        }
        #endregion

        #region Put Commands
        /// <summary>
        /// Restores and updates follow the same pattern: the body argument is never read before the
        /// throw.
        /// </summary>
        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> RestoreBoltConnectionV2Async(string boltConnectionId, string tenantId, TreeNodePositionWriteDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(RestoreBoltConnectionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> RestoreProjectV2Async(string projectId, string tenantId, TreeNodePositionWriteDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(RestoreProjectV2Async));
        }

        public Task<BoltConnectionReadDtoTreeImpactedWithEntity> UpdateBoltConnectionV2Async(string boltConnectionId, string tenantId, BoltConnectionUpdateDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(UpdateBoltConnectionV2Async));
        }

        public Task<ProjectReadDtoTreeImpactedWithEntity> UpdateProjectV2Async(string projectId, string tenantId, ProjectUpdateDto body = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(UpdateProjectV2Async));
        }
        #endregion
        #endregion

        #region Offline Partials
        #region Get All Implementations
        /// <summary>
        /// The paged list calls throw whatever skip, take, archive flag or date-range values are
        /// supplied. No partial page is built from local data.
        /// </summary>
        public Task<BoltConnectionReadDtoPageDto> GetAllBoltConnectionV2Async(string tenantId, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = default, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetAllBoltConnectionV2Async));
        }

        /// <summary>
        /// This paged project list behaves the same way: none of its arguments is read before the
        /// throw.
        /// </summary>
        public Task<ProjectReadDtoPageDto> GetAllProjectV2Async(string tenantId, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = default, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetAllProjectV2Async));
        }

        /// <summary>
        /// The archived tree is not available offline, even though the root tree is served from the
        /// local collection.
        /// </summary>
        public Task<TreeNodeReadDto> GetArchivedProjectDirectoryTreeV2Async(string tenantId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedOfflineException(nameof(GetArchivedProjectDirectoryTreeV2Async));
        }
        #endregion

        #endregion
    }
}
