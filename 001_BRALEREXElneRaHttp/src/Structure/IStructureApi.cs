namespace BRALEREX.ElneRa.Http.Structure
{
	using global::Microsoft.Extensions.DependencyInjection;
	using global::Microsoft.Extensions.Configuration;
	using global::System.Net.Http;
	using global::System.Net.Http.Json;
	using global::System.Buffers;
	using global::System.Collections;
	using global::System.Collections.Concurrent;
	using global::System.Collections.ObjectModel;
	using global::System.Collections.Generic;
	using global::System.Diagnostics;
	using global::System.IdentityModel.Tokens.Jwt;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Net.Http.Headers;
	using global::System.Net;
	using global::System.Reflection;
	using global::System.Runtime.Serialization;
	using global::System.ComponentModel.DataAnnotations;
	using System = global::System;
	using global::System.Text.Json.Serialization;
	using global::System.Text.RegularExpressions;
	using global::System.Threading.Tasks;
	using global::System.Threading;

	#pragma warning disable 8625
	#pragma warning disable 8618
	#pragma warning disable 4014
	#pragma warning disable 1573
	#pragma warning disable 1591
	#pragma warning disable 8603
	#pragma warning disable 8604
	#pragma warning disable 8700

	
	/// <summary>
	/// Structure API
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public interface IStructureApi
	{

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDto> GetBoltConnectionV2Async(string boltConnectionId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> UpdateBoltConnectionV2Async(string boltConnectionId, string tenantId, BoltConnectionUpdateDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<TreeImpacted> EraseBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<FileResponse> GetBoltConnectionQrImageV2Async(string boltConnectionId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoPageDto> GetAllBoltConnectionV2Async(string tenantId, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> CreateBoltConnectionV2Async(string tenantId, BoltConnectionCreateDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> PatchBoltConnectionDirectoryPositionV2Async(string boltConnectionId, string tenantId, TreeNodePositionWriteDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> DuplicateBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> ArchiveBoltConnectionV2Async(string boltConnectionId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<BoltConnectionReadDtoTreeImpactedWithEntity> RestoreBoltConnectionV2Async(string boltConnectionId, string tenantId, TreeNodePositionWriteDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDto> GetProjectV2Async(string projectId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> UpdateProjectV2Async(string projectId, string tenantId, ProjectUpdateDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> EraseProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<FileResponse> GetProjectQrImageV2Async(string projectId, string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoPageDto> GetAllProjectV2Async(string tenantId, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> CreateProjectV2Async(string tenantId, ProjectCreateDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProjectReadDto>> GetAllRootProjectV2Async(string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TreeNodeReadDto>> GetAllRootProjectDirectoryTreeV2Async(string tenantId, bool? includeArchived = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<TreeNodeReadDto> GetArchivedProjectDirectoryTreeV2Async(string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> PatchProjectsDirectoryPositionV2Async(string projectId, string tenantId, TreeNodePositionWriteDto body = null, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> DuplicateProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<TreeImpacted> ArchiveProjectV2Async(string projectId, string tenantId, CancellationToken cancellationToken = default);

	    /// <returns>A successful response</returns>
	    /// <exception cref="BRALEREX.ElneRa.Http.Structure.BRALEREX_ElneRa_Http_Structure_ApiException">A server side error occurred.</exception>
	    System.Threading.Tasks.Task<ProjectReadDtoTreeImpactedWithEntity> RestoreProjectV2Async(string projectId, string tenantId, TreeNodePositionWriteDto body = null, CancellationToken cancellationToken = default);
	}
}

#pragma warning restore 8625
#pragma warning restore 8618
#pragma warning restore 4014
#pragma warning restore 1573
#pragma warning restore 1591
#pragma warning restore 8603
#pragma warning restore 8604
#pragma warning restore 8700
