/*
 * Holds the signed-in user, the tenants that user can reach, and the tenant currently selected.
 * Either login method loads the tenants and the user from a user-management API and picks the
 * current tenant. OnChangeOrganization switches among the loaded tenants, and OnLogOutSuccessAsync
 * drops them. IsUserLoaded turns true only after a successful load or switch, and CurrentUser and
 * CurrentOrganization throw until they have been set.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.Http.ClientFactory;
using BRALEREX.ElneRa.Http.UserManagement;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

public class TenantContext
{
	protected static TenantContext? _instance;
	protected readonly IDataContext _clientFactory;
	protected readonly IHttpContextFacade _httpContext;
	protected TenantReadDto? _currentOrganization;
	protected GlobalUserReadDto? _currentUser;

	public TenantContext()
		: this(DataContext.Instance, new HttpContextFacade(HttpContext.Instance))
	{
	}

	public TenantContext(IDataContext clientFactory, IHttpContextFacade httpContext)
	{
		_clientFactory = clientFactory ?? throw new ArgumentNullException(nameof(clientFactory));
		_httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
		AvailableOrganizations = Array.Empty<TenantReadDto>();
	}

	public IReadOnlyCollection<TenantReadDto> AvailableOrganizations { get; protected set; }

	public TenantReadDto CurrentOrganization
	{
		get => _currentOrganization ?? throw new InvalidOperationException("user not loaded");
		set => _currentOrganization = value;
	}

	public GlobalUserReadDto CurrentUser
	{
		get => _currentUser ?? throw new InvalidOperationException("user not loaded");
		set => _currentUser = value;
	}

	public bool IsUserLoaded { get; protected set; } = false;

	/// <summary>
	/// Created on first access with the shared DataContext and a facade over the shared
	/// HttpContext.
	/// </summary>
	public static TenantContext Instance => _instance ??= new TenantContext();

	/// <summary>
	/// Always queries the server through the facade, whatever DataContext.IsOffline says.
	/// </summary>
	public virtual async Task<bool> OnLogInSuccessOnlineAsync()
	{
		IUserManagementApi onlineApi = _httpContext.CreateUserManagementApi(cacheResult: false, cachedLifeTime: null);
		var organizations = await onlineApi.SelfGetAccessibleTenantsV2Async();

		if (organizations is not null)
		{
			var user = await onlineApi.SelfGetV2Async();
			// Throws when the user has no tenant identities, or when there are no accessible
			// tenants.
			var firstOrganizationAccess = user.TenantIdentities.First();
			AvailableOrganizations = new ReadOnlyCollection<TenantReadDto>(organizations.ToArray());
			// Prefers the tenant of the user's first tenant identity and otherwise takes the first
			// available one. With tenants [A, B], identities [B] select B, while identities [C]
			// select A.
			CurrentOrganization = AvailableOrganizations.FirstOrDefault(x => x.Id == firstOrganizationAccess.TenantId)
				?? AvailableOrganizations.First();
			_currentUser = user;
			IsUserLoaded = true;
			return true;
		}

		return false;
	}

	public virtual async Task<bool> OnLogInSuccessAsync()
	{
		// Goes through DataContext, so this load uses the offline user-management client while
		// IsOffline is true.
		var api = _clientFactory.UserManagementApi();
		var organizations = await api.SelfGetAccessibleTenantsV2Async();
		if (organizations is not null)
		{
			var user = await api.SelfGetV2Async();
			var firstOrganizationAccess = user.TenantIdentities.First();
			AvailableOrganizations = new ReadOnlyCollection<TenantReadDto>(organizations.ToArray());
			CurrentOrganization = AvailableOrganizations.FirstOrDefault(x => x.Id == firstOrganizationAccess.TenantId)
				?? AvailableOrganizations.First();
			_currentUser = user;
			IsUserLoaded = true;
			return true;
		}

		return false;
	}

	public virtual void OnChangeOrganization(string organizationId)
	{
		// Cleared first, so a rejected or unknown id leaves IsUserLoaded false. An id missing from
		// AvailableOrganizations makes First throw InvalidOperationException.
		IsUserLoaded = false;

		if (string.IsNullOrEmpty(organizationId))
			throw new ArgumentNullException(nameof(organizationId));

		var newOrganization = AvailableOrganizations.First(o => o.Id == organizationId);
		CurrentOrganization = newOrganization;
		IsUserLoaded = true;
	}

	public Task OnLogOutSuccessAsync()
	{
		// Only the flag and the tenant list are reset here.
		IsUserLoaded = false;
		AvailableOrganizations = Array.Empty<TenantReadDto>();
		return Task.CompletedTask;
	}
}
