/*
 * Wraps one HttpContext behind IHttpContextFacade. Every factory method and both events forward
 * straight to it, and the facade adds no state of its own.
 */
using System.Net;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

public sealed class HttpContextFacade(HttpContext httpContext) : IHttpContextFacade
{
	/// <summary>
	/// A null HttpContext fails at construction rather than on first use.
	/// </summary>
	private readonly HttpContext _httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));

	/// <summary>
	/// The custom accessors subscribe handlers on the wrapped HttpContext itself. Removal therefore
	/// needs the same delegate instance that was added, and handlers stay attached after the facade
	/// is discarded.
	/// </summary>
	public event Action<(Exception Exception, HttpStatusCode Code, string Method, string Json)>? OnException
	{
		add => _httpContext.OnException += value;
		remove => _httpContext.OnException -= value;
	}

	public event Action<(Exception Exception, HttpStatusCode Code, string Method, string Json)>? OnRetry
	{
		add => _httpContext.OnRetry += value;
		remove => _httpContext.OnRetry -= value;
	}

	/// <summary>
	/// cacheResult and cachedLifeTime are passed to HttpContext unchanged.
	/// </summary>
	public IStructureApi CreateStructureApi(bool cacheResult, TimeSpan? cachedLifeTime, params HttpStatusCode[] allowedStatuses)
		=> _httpContext.CreateStructureApi(cacheResult, cachedLifeTime, allowedStatuses);

	public IUserManagementApi CreateUserManagementApi(bool cacheResult, TimeSpan? cachedLifeTime,
		params HttpStatusCode[] allowedStatuses)
		=> _httpContext.CreateUserManagementApi(cacheResult, cachedLifeTime, allowedStatuses);

	public ITaggedHardwareApi CreateProjectManagementApi(bool cacheResult, TimeSpan? cacheLifeTime,
		params HttpStatusCode[] allowedStatuses)
		=> _httpContext.CreateProjectManagementApi(cacheResult, cacheLifeTime, allowedStatuses);

	public IMsixUpdateServerApi CreateMsixUpdateServerApi(params HttpStatusCode[] allowedStatuses)
		=> _httpContext.CreateMsixUpdateServerApi(allowedStatuses);

	public IWorkFileImportApi CreateWorkFileImportApi(params HttpStatusCode[] allowedStatuses)
		=> _httpContext.CreateWorkFileImportApi(allowedStatuses);
}
