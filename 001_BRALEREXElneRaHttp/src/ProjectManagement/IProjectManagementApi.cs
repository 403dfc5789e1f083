using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.ProjectManagement;

[GeneratedCode("NSwag", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial interface IProjectManagementApi
{
    /// <summary>
    /// Fetch all domain events
    /// </summary>
    /// <param name="domain">Domain that the event(s) belong to</param>
    /// <param name="domainReferenceId">Used to identify a specific ressource within a domain</param>
    /// <param name="tenantId">The tenant id of the resources owner</param>
    /// <param name="eventAction">Available action that an event implements (f.ex CREATED, UPDATED or DELETED)</param>
    /// <param name="startDate">Event start date</param>
    /// <param name="endDate">Event end date</param>
    /// <param name="sortBy">Sort by</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <param name="ascending">Ordering direction</param>
    /// <returns>Events was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DomainEventRecord>> FetchEventsAsync(string domain, string domainReferenceId, string tenantId, string eventAction = null, System.Nullable<System.DateTimeOffset> startDate = default, System.Nullable<System.DateTimeOffset> endDate = default, string sortBy = null, System.Nullable<int> pageIndex = default, System.Nullable<int> pageSize = default, System.Nullable<bool> ascending = default, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieve information about a hardware collection
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to retrieve</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionReadDto> GetHardwareCollectionAsync(string hardwareCollectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Update a hardware collection
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to update</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionReadDtoTreeChangeDto> UpdateHardwareCollectionAsync(string hardwareCollectionId, string tenantId, HardwareCollectionPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete a hardware collection
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to delete</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DirectoryEntryRootReadDto> DeleteHardwareCollectionAsync(string hardwareCollectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all hardware collections of an organization
    /// </summary>
    /// <param name="tenantId">Tenant ID (organization ID) of the collections to retrieve</param>
    /// <returns>Collections where successfully retrieved</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionReadDto> GetHardwareCollectionsInOrganizationAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Create a new hardware collection
    /// </summary>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionReadDtoTreeChangeDto> CreateHardwareCollectionAsync(string tenantId, HardwareCollectionPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Move a hardware collection to a new location
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to move</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was moved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<HardwareCollectionReadDtoTreeMoveDto> MoveHardwareCollectionAsync(string hardwareCollectionId, string tenantId, MoveLocationDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Duplicates a hardware collection and copies all descendants - the new copies are saved to a new location. Note: the copied hardware instances, f.ex. bolts, will have assigned measurements copied to the new location.
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to duplicate</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>Collection was duplicated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DirectoryEntryRootReadDto> DuplicateHardwareCollectionAsync(string hardwareCollectionId, string tenantId, MoveLocationDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Download a PNG image of the hardware collections QR code
    /// </summary>
    /// <param name="hardwareCollectionId">ID of the collection to retrieve</param>
    /// <param name="tenantId">Tenant ID of the owner of the collection</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> GetHardwareCollectionQrCodeImageAsync(string hardwareCollectionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ProjectReadDto> GetProjectAsync(string projectId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>Project was updated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ProjectReadDtoTreeChangeDto> UpdateProjectAsync(string projectId, string tenantId, ProjectPutDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>Project was deleted successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DirectoryEntryRootReadDto> DeleteProjectAsync(string projectId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieve all projects for an organization
    /// </summary>
    /// <param name="tenantId">The organization id</param>
    /// <returns>Projects was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProjectReadDto>> GetProjectsInOrganizationAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Create a new project
    /// </summary>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>Project was created successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ProjectReadDtoTreeChangeDto> CreateProjectAsync(string tenantId, ProjectPostDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Move a project to a new location
    /// </summary>
    /// <param name="projectId">ID of the project to move</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>Project was moved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ProjectReadDtoTreeMoveDto> MoveProjectAsync(string projectId, string tenantId, MoveLocationDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Duplicates a project and copies all descendants - the new copies are saved to a new location. Note: the copied hardware instances, f.ex. bolts, will have assigned measurements copied to the new location.
    /// </summary>
    /// <param name="projectId">ID of the project to duplicate</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>Project was duplicated successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DirectoryEntryRootReadDto> DuplicateProjectAsync(string projectId, string tenantId, MoveLocationDto body = null, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Download a PNG image of the project QR code
    /// </summary>
    /// <param name="projectId">ID of the project to retrieve</param>
    /// <param name="tenantId">Tenant ID of the owner of the project</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> GetProjectQrCodeImageAsync(string projectId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Purges all measurements and events for an organization
    /// </summary>
    /// <param name="tenantId">The tenant id of the organization</param>
    /// <returns>All events and measurements were purged successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DomainEventRecord>> PurgeAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves information about a directory
    /// </summary>
    /// <param name="directoryRootId">ID of the directory</param>
    /// <param name="tenantId">Tenant ID of the owner of the directory</param>
    /// <returns>The directory was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<DirectoryEntryRootReadDto> GetDirectoryAsync(string directoryRootId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a list of entries in a root directory
    /// </summary>
    /// <param name="tenantId">Tenant ID of the owner of the root directory</param>
    /// <returns>Directory was retrieved successfully</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DirectoryEntryRootReadDto>> GetDirectoriesInOrganizationAsync(string tenantId, System.Threading.CancellationToken cancellationToken = default);

}
