#pragma warning disable 1591

namespace BRALEREX.ElneRa.Http.UserManagement {
    using System = global::System;


    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IUserManagementApi
    {

        System.Threading.Tasks.Task<AdminUserReadDto> AdminGetV2Async(string userIdpId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<AdminUserReadDto> AdminUpdateV2Async(string userIdpId, AdminUserUpdateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task AdminEraseV2Async(string userIdpId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<AdminUserReadDtoPageDto> AdminGetAllV2Async(string sortBy = null, bool? ascending = null, string id = null, string name = null, string email = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<AdminUserReadDto> AdminCreateV2Async(AdminUserCreateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AdminUserDictionaryItemDto>> AdminGetUserDictionaryV2Async(bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task AdminArchiveV2Async(string userIdpId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task AdminRestoreV2Async(string userIdpId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ApiKeyReadDto> ApiKeyGenerateV2Async(string tenantId, ApiKeyGenerate body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiKeyReadDto>> ApiKeyGetAllOfTenantV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task ApiKeyRevokeV2Async(string apiKeyId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ApiKeyReadDto> ApiKeyRotateV2Async(string apiKeyId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<EulaReadDto> GetActiveEulaV2Async(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<EulaReadDto> CreateNewEulaV2Async(EulaCreateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task RemoveEulaV2Async(string id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TenantReadDto>> SelfGetAccessibleTenantsV2Async(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<GlobalUserReadDto> SelfGetV2Async(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<UserSyncKeyCreateDto> SelfGetSyncKeyV2Async(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<UserSyncKeyCreateDto> SelfCreateSyncKeyV2Async(UserCreateSyncKeyDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task SelfSignEulaV2Async(string eulaId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task SelfRevokeEulaV2Async(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantReadDto> GetTenantV2Async(string tenantId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantReadDto> UpdateTenantV2Async(string tenantId, TenantUpdateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task EraseTenantV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantReadDtoPageDto> GetAllTenantsV2Async(bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantReadDto> CreateTenantV2Async(TenantCreateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task ArchiveTenantV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task RestoreTenantV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantUserReadDto> TenantUserGetV2Async(string userIdpId, string tenantId, bool? includeArchived = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantUserReadDto> TenantUserUpdateV2Async(string userIdpId, string tenantId, TenantUserUpdateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task TenantUserEraseV2Async(string userIdpId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantUserReadDtoPageDto> TenantUserGetAllV2Async(string tenantId, string sortBy = null, bool? ascending = null, TenantUserFilterDto filter = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TenantUserReadDto> TenantUserCreateV2Async(string tenantId, TenantUserCreateDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TenantUserDictionaryItemDto>> TenantUserUserNameResolveV2Async(string tenantId, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TenantUserDictionaryItemDto>> UserNameResolveV2Async(string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task TenantUserArchiveV2Async(string userIdpId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task TenantUserRestoreV2Async(string userIdpId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task ResetPasswordV2Async(string userIdpId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum PermissionSuffix
    {

        [System.Runtime.Serialization.EnumMember(Value = @"device-app:*")]
        DeviceApp_ = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"hardware:read")]
        HardwareRead = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"hardware:write")]
        HardwareWrite = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"structure:read")]
        StructureRead = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"structure:write")]
        StructureWrite = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"tenant:read")]
        TenantRead = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"tenant:write")]
        TenantWrite = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"user:read")]
        UserRead = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"user:write")]
        UserWrite = 8,

    }

}
