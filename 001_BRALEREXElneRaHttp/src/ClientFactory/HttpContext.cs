/*
 * Acts as a process-wide singleton that builds HTTP clients and API objects for the gateway and
 * update servers. Configure must run first to load both base URLs. SetAccessToken or
 * SetAccessTokenAsync then give the bearer token to a TokenChecker, which refreshes it in the
 * background. Each Create method wraps a concrete API in a DispatchProxy of ApiExceptionProxy,
 * forwards this object's exception and retry events, and copies in the allowed status codes and,
 * for some APIs, cache settings.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;
using System.Net;
using System.Net.Http.Headers;
using System.Reflection;

namespace BRALEREX.ElneRa.Http.ClientFactory;

public class HttpContext
{
	/// <summary>
	/// Created on the first read of Instance and reused after that.
	/// </summary>
	private static HttpContext? _instance;
	public string BaseUrl { get; private set; } = string.Empty;
	private string _updateBaseUrl { get; set; }
	private readonly IHttpClientFactory _httpClientFactory;
	private readonly TokenChecker _tokenChecker;
	public event Action<(Exception exception, HttpStatusCode statusCode, string URL, string Script)>? OnException;
	public event Action<(Exception exception, HttpStatusCode statusCode, string URL, string Script)>? OnRetry;
	private HttpContext()
	{
		_tokenChecker = new TokenChecker(new DefaultDateTimeProvider());
		// Builds a standalone service container whose only purpose is to supply an
		// IHttpClientFactory.
		ServiceCollection services = new();
		services.AddHttpClient();
		_httpClientFactory = services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>();
	}
	public static HttpContext Instance => _instance ??= new HttpContext();
	public Func<Task<string>>? RefreshAccessTokenHandler { get; set; }
	public string CurrentAccessToken => _tokenChecker.AccessToken;

	public void Configure(IConfiguration config)
	{
		// Throws if either key is missing, so a partial configuration is never applied.
		BaseUrl = config.GetValue<string>("apiGatewayBaseUrl") ?? throw new InvalidOperationException("apiGatewayBaseUrl is required");
		_updateBaseUrl = config.GetValue<string>("updateBaseUrl") ?? throw new InvalidOperationException("updateBaseUrl is required");
	}
	/// <summary>
	/// Whitespace input clears the token. If a refresh handler is set and the token is expired, or
	/// expires within five minutes, the handler's result is stored instead. An empty refresh result
	/// clears the token rather than storing it.
	/// </summary>
	public async Task SetAccessTokenAsync(string accessToken)
	{
		if (string.IsNullOrWhiteSpace(accessToken))
		{
			ClearAccessToken();
			return;
		}
		_tokenChecker.RefreshAccessTokenHandler = RefreshAccessTokenHandler;
		if (RefreshAccessTokenHandler != null && _tokenChecker.TokenIsExpired(accessToken))
		{
			accessToken = await RefreshAccessTokenHandler.Invoke();
			if (!string.IsNullOrWhiteSpace(accessToken))
			{
				SetAccessToken(accessToken);
				return;
			}
			ClearAccessToken();
			return;
		}
		SetAccessToken(accessToken);
	}
	/// <summary>
	/// Starts or restarts background polling with this token without checking its expiry. The
	/// handler is copied onto the checker on each call, so a later change to
	/// RefreshAccessTokenHandler takes effect only on the next call.
	/// </summary>
	public void SetAccessToken(string accessToken)
	{
		_tokenChecker.RefreshAccessTokenHandler = RefreshAccessTokenHandler;
		_tokenChecker.StartProcess(accessToken);
	}
	public IStructureApi CreateStructureApi(bool cacheResult, TimeSpan? cachedLifeTime, params HttpStatusCode[] allowedStatuses)
	{
		var inner = new StructureApi(BaseUrl, GetClient());
		var api = DispatchProxy.Create<IStructureApi, ApiExceptionProxy<IStructureApi>>();
		var proxy = (ApiExceptionProxy<IStructureApi>)api;
		// Adding the event field adds only the handlers subscribed at this moment, so handlers
		// added to HttpContext later never reach this proxy.
		proxy.OnException += OnException;
		proxy.OnRetry += OnRetry;
		proxy.Inner = inner;
		proxy.AllowedStatuses = [.. allowedStatuses];
		proxy.CacheResult = cacheResult;
		// Defaults to twelve hours when no lifetime is given.
		proxy.CacheLifeTime = cachedLifeTime ?? TimeSpan.FromHours(12);
		return api;
	}
	public IUserManagementApi CreateUserManagementApi(bool cacheResult, TimeSpan? cachedLifeTime, params HttpStatusCode[] allowedStatuses)
	{
		var inner = new UserManagementApi(BaseUrl, GetClient());
		var api = DispatchProxy.Create<IUserManagementApi, ApiExceptionProxy<IUserManagementApi>>();
		var proxy = (ApiExceptionProxy<IUserManagementApi>)api;
		proxy.OnException += OnException;
		proxy.OnRetry += OnRetry;
		proxy.Inner = inner;
		proxy.AllowedStatuses = [.. allowedStatuses];
		proxy.CacheResult = cacheResult;
		proxy.CacheLifeTime = cachedLifeTime ?? TimeSpan.FromHours(12);
		return api;
	}
	public ITaggedHardwareApi CreateProjectManagementApi(bool cacheResult, TimeSpan? cacheLifeTime, params HttpStatusCode[] allowedStatuses)
	{
		var inner = new TaggedHardwareApi(BaseUrl, GetClient());
		var api = DispatchProxy.Create<ITaggedHardwareApi, ApiExceptionProxy<ITaggedHardwareApi>>();
		var proxy = (ApiExceptionProxy<ITaggedHardwareApi>)api;
		proxy.OnException += OnException;
		proxy.OnRetry += OnRetry;
		proxy.Inner = inner;
		proxy.AllowedStatuses = [.. allowedStatuses];
		proxy.CacheResult = cacheResult;
		proxy.CacheLifeTime = cacheLifeTime ?? TimeSpan.FromHours(12);
		return api;
	}
	public IMsixUpdateServerApi CreateMsixUpdateServerApi(params HttpStatusCode[] allowedStatuses)
	{
		// Uses a client with no bearer header, and the update base URL instead of BaseUrl.
		var client = _httpClientFactory.CreateClient();
		var inner = new MsixUpdateServerApi(_updateBaseUrl, client);
		var api = DispatchProxy.Create<IMsixUpdateServerApi, ApiExceptionProxy<IMsixUpdateServerApi>>();
		var proxy = (ApiExceptionProxy<IMsixUpdateServerApi>)api;
		proxy.OnException += OnException;
		proxy.OnRetry += OnRetry;
		proxy.Inner = inner;
		proxy.AllowedStatuses = [.. allowedStatuses];
		return api;
	}
	/// <summary>
	/// Leaves CacheResult and CacheLifeTime unset, unlike the Structure, UserManagement and
	/// TaggedHardware factories.
	/// </summary>
	public IWorkFileImportApi CreateWorkFileImportApi(params HttpStatusCode[] allowedStatuses)
	{
		var inner = new WorkFileImportApi(BaseUrl, GetClient());
		var api = DispatchProxy.Create<IWorkFileImportApi, ApiExceptionProxy<IWorkFileImportApi>>();
		var proxy = (ApiExceptionProxy<IWorkFileImportApi>)api;
		proxy.OnException += OnException;
		proxy.OnRetry += OnRetry;
		proxy.Inner = inner;
		proxy.AllowedStatuses = [.. allowedStatuses];
		return api;
	}
	/// <summary>
	/// The Authorization header is fixed when the client is created. A token that the checker
	/// refreshes later reaches only clients created after the refresh. When the token is empty, no
	/// header is added.
	/// </summary>
	public HttpClient GetClient()
	{
		var result = _httpClientFactory.CreateClient();
		if (!string.IsNullOrEmpty(_tokenChecker.AccessToken))
		{
			result.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _tokenChecker.AccessToken);
		}
		return result;
	}
	public void ClearAccessToken()
	{
		// Detaches the handler before cancelling so that nothing is left to refresh the token once
		// polling stops.
		_tokenChecker.RefreshAccessTokenHandler = null;
		_tokenChecker.StopProcess();
	}
}
