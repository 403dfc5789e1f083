/*
 * Serves the user-management API contract while offline. Four read operations take their data from
 * local OfflineDatabaseCollection stores, and every other operation throws
 * NotSupportedOfflineException carrying its own method name. The reads do not return the store
 * tasks directly. They pass them through one shared OfflineApiResponse, which the constructor
 * builds with a localized label, the allowed status codes and a way to reach this class's
 * OnException handlers. An OfflineActionQueuer is also handed in and kept.
 */
namespace BRALEREX.ElneRa.OfflineResolver.Clients;

using System.Net;
using Exceptions;
using Database;
using Http.UserManagement;
using Helpers;
using Shared.Localization;

public class OfflineUserManagementApi : IUserManagementApi
{
    private readonly OfflineActionQueuer _offlineActionQueuer;
    /// <summary>
    /// Shared by all four offline reads and created once, so every read goes through the same
    /// label, status list and exception hook.
    /// </summary>
    private readonly OfflineApiResponse Response;
    /// <summary>
    /// Refers to the caller's array itself, not a copy, so later changes to that array's elements
    /// show through this property.
    /// </summary>
    private HttpStatusCode[] _allowedStatuses { get; set; }

    /// <summary>
    /// allowedStatuses goes unchanged both into the property and into the shared response wrapper.
    /// </summary>
    public OfflineUserManagementApi(OfflineActionQueuer offlineActionQueuer, HttpStatusCode[] allowedStatuses)
    {
        _offlineActionQueuer = offlineActionQueuer;
        _allowedStatuses = allowedStatuses;
        // The lambda reads the OnException delegate each time it is called, not once here.
        // Handlers subscribed after construction are therefore still seen. Passing OnException
        // directly would capture only the handlers present at this moment, and at this point there
        // are none.
        Response = new OfflineApiResponse(Strings.offline_api_user_management, allowedStatuses, () => OnException);
    }

    /// <summary>
    /// No code in this class raises the event; OfflineApiResponse reaches it only through the
    /// lambda set up in the constructor. The tuple carries the exception, a status code, a method
    /// name and a JSON string.
    /// </summary>
    public event Action<(Exception Exception, HttpStatusCode Code, string Method, string Json )>? OnException;

    #region Notimplemented

    /// <summary>
    /// Like the other throwing members, this method is not async, so the exception leaves on the
    /// call itself, before any Task exists. A caller that stores the returned Task to await later
    /// meets the failure at the call, not at the await.
    /// </summary>
    public Task<AdminUserReadDto> AdminGetV2Async(string userIdpId, bool? includeArchived = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminGetV2Async));
    }

    public Task<AdminUserReadDto> AdminUpdateV2Async(string userIdpId, AdminUserUpdateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminUpdateV2Async));
    }

    public Task AdminEraseV2Async(string userIdpId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminEraseV2Async));
    }

    /// <summary>
    /// None of the filter, sorting or paging arguments is read; the call fails the same way
    /// whatever is passed.
    /// </summary>
    public Task<AdminUserReadDtoPageDto> AdminGetAllV2Async(string sortBy = null, bool? ascending = null, string id = null, string name = null, string email = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null,
        DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminGetAllV2Async));
    }

    public Task<AdminUserReadDto> AdminCreateV2Async(AdminUserCreateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminCreateV2Async));
    }

    public Task<ICollection<AdminUserDictionaryItemDto>> AdminGetUserDictionaryV2Async(bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null,
        DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminGetUserDictionaryV2Async));
    }

    public Task AdminArchiveV2Async(string userIdpId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminArchiveV2Async));
    }

    public Task AdminRestoreV2Async(string userIdpId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(AdminRestoreV2Async));
    }

    public Task<ApiKeyReadDto> ApiKeyGenerateV2Async(string tenantId, ApiKeyGenerate body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ApiKeyGenerateV2Async));
    }

    public Task<ICollection<ApiKeyReadDto>> ApiKeyGetAllOfTenantV2Async(string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ApiKeyGetAllOfTenantV2Async));
    }

    public Task ApiKeyRevokeV2Async(string apiKeyId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ApiKeyRevokeV2Async));
    }

    public Task<ApiKeyReadDto> ApiKeyRotateV2Async(string apiKeyId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ApiKeyRotateV2Async));
    }

    public Task<EulaReadDto> GetActiveEulaV2Async(CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetActiveEulaV2Async));
    }

    public Task<EulaReadDto> CreateNewEulaV2Async(EulaCreateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(CreateNewEulaV2Async));
    }

    public Task RemoveEulaV2Async(string id, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(RemoveEulaV2Async));
    }

    public Task<ICollection<TenantReadDto>> SelfGetAccessibleTenantsV2Async(CancellationToken cancellationToken = default)
    {
        // The type argument is given explicitly so that Wrap's result is typed as the
        // ICollection<TenantReadDto> the interface declares. This method applies no filtering to
        // what GetAllAsync yields, and the string is a label that differs for each read.
        return Response.Wrap<ICollection<TenantReadDto>>(OfflineDatabaseCollection<TenantReadDto>.GetAllAsync(), "accessible-tenants");
    }

    public Task<GlobalUserReadDto> SelfGetV2Async(CancellationToken cancellationToken = default)
    {
        // GetFirstAsync is used, so the result is a single record rather than a list; "self" is
        // this read's label for Wrap.
        return Response.Wrap(OfflineDatabaseCollection<GlobalUserReadDto>.GetFirstAsync(), "self");
    }

    public Task<UserSyncKeyCreateDto> SelfGetSyncKeyV2Async(CancellationToken cancellationToken = default)
    {
        // A sync key can only be returned here if the store already holds one, because creating a
        // key offline throws.
        return Response.Wrap(OfflineDatabaseCollection<UserSyncKeyCreateDto>.GetFirstAsync(), "sync-key");
    }

    /// <summary>
    /// Offline, a sync key can be read through SelfGetSyncKeyV2Async but not created.
    /// </summary>
    public Task<UserSyncKeyCreateDto> SelfCreateSyncKeyV2Async(UserCreateSyncKeyDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(SelfCreateSyncKeyV2Async));
    }

    public Task SelfSignEulaV2Async(string eulaId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(SelfSignEulaV2Async));
    }

    public Task SelfRevokeEulaV2Async(CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(SelfRevokeEulaV2Async));
    }

    public Task<TenantReadDto> GetTenantV2Async(string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetTenantV2Async));
    }

    public Task<TenantReadDto> UpdateTenantV2Async(string tenantId, TenantUpdateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(UpdateTenantV2Async));
    }

    public Task EraseTenantV2Async(string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(EraseTenantV2Async));
    }

    /// <summary>
    /// Offline, tenants can be listed only through SelfGetAccessibleTenantsV2Async; this full
    /// listing throws.
    /// </summary>
    public Task<TenantReadDtoPageDto> GetAllTenantsV2Async(bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null,
        DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(GetAllTenantsV2Async));
    }

    public Task<TenantReadDto> CreateTenantV2Async(TenantCreateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(CreateTenantV2Async));
    }

    public Task ArchiveTenantV2Async(string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ArchiveTenantV2Async));
    }

    public Task RestoreTenantV2Async(string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(RestoreTenantV2Async));
    }

    public Task<TenantUserReadDto> TenantUserGetV2Async(string userIdpId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserGetV2Async));
    }

    public Task<TenantUserReadDto> TenantUserUpdateV2Async(string userIdpId, string tenantId, TenantUserUpdateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserUpdateV2Async));
    }

    public Task TenantUserEraseV2Async(string userIdpId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserEraseV2Async));
    }

    public Task<TenantUserReadDtoPageDto> TenantUserGetAllV2Async(string tenantId, string sortBy = null, bool? ascending = null, TenantUserFilterDto filter = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null,
        DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null, DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
    {
        // Only tenantId is forwarded to WrapToTenantUserReadPage. sortBy, ascending, filter, skip,
        // take, the archive flags and the date ranges are passed neither to the wrapper nor to the
        // store. The ICollection type argument names the stored list's type, and the wrapper turns
        // it into the TenantUserReadDtoPageDto the interface returns.
        return Response.WrapToTenantUserReadPage<ICollection<TenantUserReadDto>>(OfflineDatabaseCollection<TenantUserReadDto>.GetAllAsync(), tenantId);
    }

    public Task<TenantUserReadDto> TenantUserCreateV2Async(string tenantId, TenantUserCreateDto body = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserCreateV2Async));
    }

    public Task<ICollection<TenantUserDictionaryItemDto>> TenantUserUserNameResolveV2Async(string tenantId, bool? includeArchived = null, bool? onlyArchived = null, DateTimeOffset? includeArchivedAfter = null, DateTimeOffset? createdAtStart = null, DateTimeOffset? createdAtEnd = null,
        DateTimeOffset? updatedAtStart = null, DateTimeOffset? updatedAtEnd = null, DateTimeOffset? archivedAtStart = null, DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserUserNameResolveV2Async));
    }

    public Task<ICollection<TenantUserDictionaryItemDto>> UserNameResolveV2Async(string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(UserNameResolveV2Async));
    }

    public Task TenantUserArchiveV2Async(string userIdpId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserArchiveV2Async));
    }

    public Task TenantUserRestoreV2Async(string userIdpId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(TenantUserRestoreV2Async));
    }

    public Task ResetPasswordV2Async(string userIdpId, string tenantId, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedOfflineException(nameof(ResetPasswordV2Async));
    }

    #endregion

}
