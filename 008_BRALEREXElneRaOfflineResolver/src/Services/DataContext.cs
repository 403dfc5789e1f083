/*
 * Hands out API clients that reach the server through the HttpContext facade while IsOffline is
 * false, and offline implementations while it is true. The flag is checked each time a client is
 * created. Offline Structure, UserManagement and TaggedHardware clients share the
 * OfflineActionQueuer, which CreateOfflineActionBuilder must set before any of them are requested.
 * The OnException and OnRetry properties keep one handler each attached to the facade's events.
 * The current OnException handler is also attached to each offline client that exposes that event.
 */
using System.Net;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.OfflineResolver.Clients;
using BRALEREX.ElneRa.OfflineResolver.Implementations;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

public sealed class DataContext : IDataContext
{
	/// <summary>
	/// The shared instance is built on first access with both dependencies null, so it uses the
	/// process-wide HttpContext and the default offline action factory.
	/// </summary>
	private static readonly Lazy<DataContext> _instance = new Lazy<DataContext>(() =>
		new DataContext(httpContext: null, offlineActionFactory: null));

	private readonly IHttpContextFacade _httpContext;
	private readonly IOfflineActionFactory _offlineActionFactory;

	private Action<(Exception, HttpStatusCode, string, string)> _onException;

	private Action<(Exception, HttpStatusCode, string, string)> _onRetry;

	public DataContext(
		IHttpContextFacade? httpContext = null,
		IOfflineActionFactory? offlineActionFactory = null)
	{
		_httpContext = httpContext ?? new HttpContextFacade(HttpContext.Instance);
		_offlineActionFactory = offlineActionFactory ?? new DefaultOfflineActionFactory();
	}

	public static DataContext Instance => _instance.Value;

	public bool IsOffline { get; set; }

	public OfflineActionQueuer OfflineActionQueuer { get; set; }

	/// <summary>
	/// Replaces any earlier queuer with a new one from the factory.
	/// </summary>
	public void CreateOfflineActionBuilder()
	{
		OfflineActionQueuer = _offlineActionFactory.Create();
	}

	public Action<(Exception, HttpStatusCode, string, string)> OnException
	{
		get => _onException;
		// Detaches the previous handler before attaching the new one, so reassigning never leaves
		// two handlers on the facade, and assigning null simply detaches.
		set
		{
			if (_onException is not null)
				_httpContext.OnException -= _onException;

			_onException = value;

			if (_onException is not null)
				_httpContext.OnException += _onException;
		}
	}

	public Action<(Exception, HttpStatusCode, string, string)> OnRetry
	{
		get => _onRetry;
		// Performs the same swap as OnException, for the retry event.
		set
		{
			if (_onRetry is not null)
				_httpContext.OnRetry -= _onRetry;

			_onRetry = value;

			if (_onRetry is not null)
				_httpContext.OnRetry += _onRetry;
		}
	}

	public IStructureApi StructureApi(params HttpStatusCode[] allowedStatuses)
		=> CreateStructureApi(cacheResult: false, null, allowedStatuses);

	public IStructureApi CachedStructureApi(TimeSpan? cachedWithin = null, params HttpStatusCode[] allowedStatuses)
		=> CreateStructureApi(cacheResult: true, cachedWithin, allowedStatuses);

	private IStructureApi CreateStructureApi(
		bool cacheResult,
		TimeSpan? cachedWithin,
		params HttpStatusCode[] allowedStatuses)
	{
		// The flag is read on each call, so switching IsOffline only affects clients created
		// afterwards.
		if (IsOffline)
		{
			// Thrown when CreateOfflineActionBuilder has not run yet.
			if (OfflineActionQueuer is null)
				throw new NullReferenceException("OfflineActionQueuer has not been initialized");

			// Offline clients receive the OnException delegate that is current when they are
			// created; a later reassignment does not reach clients that already exist.
			var offlineStructureApi = new OfflineStructureApi(OfflineActionQueuer, allowedStatuses);
			offlineStructureApi.OnException += OnException;

			return offlineStructureApi;
		}

		return _httpContext.CreateStructureApi(cacheResult, cachedWithin, allowedStatuses);
	}

	public IUserManagementApi UserManagementApi(params HttpStatusCode[] allowedStatuses)
		=> CreateUserManagementApi(cacheResult: false, null, allowedStatuses);

	public IUserManagementApi CachedUserManagementApi(TimeSpan? cachedWithin = null, params HttpStatusCode[] allowedStatuses)
		=> CreateUserManagementApi(cacheResult: true, cachedWithin, allowedStatuses);

	private IUserManagementApi CreateUserManagementApi(
		bool cacheResult,
		TimeSpan? cachedWithin,
		params HttpStatusCode[] allowedStatuses)
	{
		if (IsOffline)
		{
			if (OfflineActionQueuer is null)
				throw new NullReferenceException("OfflineActionQueuer has not been initialized");

			var offlineUserManagementApi = new OfflineUserManagementApi(OfflineActionQueuer, allowedStatuses);
			offlineUserManagementApi.OnException += OnException;

			return offlineUserManagementApi;
		}

		return _httpContext.CreateUserManagementApi(cacheResult, cachedWithin, allowedStatuses);
	}

	public ITaggedHardwareApi TaggedHardwareApi(params HttpStatusCode[] allowedStatuses)
		=> CreateTaggedHardwareApi(cacheResult: false, null, allowedStatuses);

	public ITaggedHardwareApi CachedTaggedHardwareApi(TimeSpan? cachedWithin = null, params HttpStatusCode[] allowedStatuses)
		=> CreateTaggedHardwareApi(cacheResult: true, cachedWithin, allowedStatuses);

	private ITaggedHardwareApi CreateTaggedHardwareApi(
		bool cacheResult,
		TimeSpan? cachedLifeTime,
		params HttpStatusCode[] allowedStatuses)
	{
		if (IsOffline)
		{
			if (OfflineActionQueuer is null)
				throw new NullReferenceException("OfflineActionQueuer has not been initialized");

			var client = new OfflineTaggedHardwareApi(OfflineActionQueuer, allowedStatuses);
			client.OnException += OnException;
			return client;
		}

		// Tagged hardware clients are obtained through the facade's CreateProjectManagementApi.
		return _httpContext.CreateProjectManagementApi(cacheResult, cachedLifeTime, allowedStatuses);
	}

	public IMsixUpdateServerApi CreateMsixUpdateServerApi(params HttpStatusCode[] allowedStatuses)
	{
		if (IsOffline)
		{
			// The offline update-server client needs no queuer, so it works even before
			// CreateOfflineActionBuilder has run.
			var client = new OfflineMsixUpdateServerApi();
			client.OnException += OnException;
			return client;
		}

		return _httpContext.CreateMsixUpdateServerApi(allowedStatuses);
	}

	public IWorkFileImportApi WorkFileImportApi(params HttpStatusCode[] allowedStatuses)
	{
		// The offline work file import client gets no exception handler.
		if (IsOffline)
			return new OfflineWorkFileImportApi();

		return _httpContext.CreateWorkFileImportApi(allowedStatuses);
	}
}
