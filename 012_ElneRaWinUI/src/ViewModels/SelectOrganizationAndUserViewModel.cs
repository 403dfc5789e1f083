/*
 * Drives an organization-then-user choice. Organizations come from TenantContext, and picking one
 * loads that tenant's users, kept only if they hold the tenant's device-app permission. Picking a
 * user records it. Next is enabled once both choices are made, and then builds a GlobalUserReadDto
 * from the chosen tenant user and organization before advancing the flow. The expected order is
 * InitializeAsync, then OrganizationChanged, then UserChanged, then Next.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.WinUI.Helpers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace ElneRa.WinUI.ViewModels;

public partial class SelectOrganizationAndUserViewModel : ObservableObject
{
    [ObservableProperty]
    private System.Collections.Generic.IEnumerable<TenantReadDto>? organizations;

    [ObservableProperty]
    private System.Collections.Generic.IEnumerable<TenantUserReadDto>? users;

    [ObservableProperty]
    private TenantReadDto? selectedOrganization;

    [ObservableProperty]
    private GlobalUserReadDto? selectedUser;

    [ObservableProperty]
    private TenantUserReadDto? selectedTenantUser;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();

        // The list is taken straight from TenantContext, with no API call in this step.
        Organizations = TenantContext.Instance.AvailableOrganizations;

        AppControl.HideLoading();
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs args)
    {
        // Only forwards to the base class and adds no behavior.
        base.OnPropertyChanged(args);
    }

    /// <summary>
    /// SelectedUser is not checked here because Next is what creates it.
    /// </summary>
    private bool ModelIsValid() => SelectedOrganization != null && SelectedTenantUser != null;

    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    Task Next()
    {
        // The null-forgiving operators depend on ModelIsValid, which the generated command checks
        // before running. IsAdmin is set to false whatever the tenant user holds.
        SelectedUser = new GlobalUserReadDto
        {
            AllowedWorkflows = SelectedTenantUser!.AllowedWorkflows,
            ArchivedAt = SelectedTenantUser.ArchivedAt,
            ArchivedBy = SelectedTenantUser.ArchivedBy,
            CreatedAt = SelectedTenantUser.CreatedAt,
            CreatedBy = SelectedTenantUser.CreatedBy,
            Email = SelectedTenantUser.Email,
            Id = SelectedTenantUser.Id,
            IsAdmin = false,
            LastUpdatedAt = SelectedTenantUser.LastUpdatedAt,
            LastUpdatedBy = SelectedTenantUser.LastUpdatedBy,
            Name = SelectedTenantUser.Name,
            OwnerTenant = SelectedOrganization!.Id,
            Permissions = SelectedTenantUser.Permissions,
            SignedEula = SelectedTenantUser.SignedEula,
            TenantIdentities =
            [
                new TenantIdentityReadDto
                {
                    // Exactly one identity is built, for the selected organization, and its Alias
                    // is that organization's name.
                    TenantId = SelectedOrganization.Id,

                    Alias = SelectedOrganization.Name,
                    VatNo = SelectedTenantUser.VatNo,

                    CreatedAt = SelectedTenantUser.CreatedAt,
                    CreatedBy = SelectedTenantUser.CreatedBy,

                    LastUpdatedAt = SelectedTenantUser.LastUpdatedAt ?? SelectedTenantUser.CreatedAt,
                    LastUpdatedBy = SelectedTenantUser.LastUpdatedBy ?? SelectedTenantUser.CreatedBy,

                    ArchivedAt = SelectedTenantUser.ArchivedAt ?? default,
                    ArchivedBy = SelectedTenantUser.ArchivedBy
                }
            ],
        };
        FlowManager.Instance.NextStep();
        // Runs synchronously and returns a completed task to match the Task signature.
        return Task.CompletedTask;
    }

    [RelayCommand]
    private async Task OrganizationChanged(TenantReadDto selectedOrg)
    {
        var orgId = selectedOrg.Id;
        // Clearing the user first keeps a user from the previously chosen organization from
        // staying selected.
        SelectedTenantUser = null;

        var api = DataContext.Instance.UserManagementApi();
        var users = await api.TenantUserGetAllV2Async(orgId, take: int.MaxValue);
        // Keeps users whose Permissions contain the wildcard device-app entry for this tenant. For
        // org id 42, that entry is urn:tenant:42:device-app:*. Where is deferred, so the filter
        // runs whenever Users is enumerated.
        Users = users.Items.Where(x => x.Permissions.Contains($"urn:tenant:{orgId}:device-app:*"));

        NextCommand.NotifyCanExecuteChanged();
    }

    [RelayCommand]
    private void UserChanged(TenantUserReadDto selectedUser)
    {
        SelectedTenantUser = selectedUser;
        // Required because Next's CanExecute depends on SelectedTenantUser.
        NextCommand.NotifyCanExecuteChanged();
    }
}
