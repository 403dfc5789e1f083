/*
 * Shows the active EULA document to the current user and lets them accept, deny, cancel or revoke
 * it, keeping the current user's signature in the tenant context in step with the server.
 * InitializeAsync fetches the active EULA, and if there is none it goes straight to the dashboard.
 * Accept and revoke call the API first and change the local signature only when that call returns
 * without throwing. In both, the loading indicator is hidden in a finally block, so it closes even
 * when the call fails.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.OfflineResolver.Services;

namespace ElneRa.WinUI.ViewModels;

public partial class EulaViewModel : ObservableObject
{
    [ObservableProperty] private string pdfContent;
    [ObservableProperty] private string eulaId;
    [ObservableProperty] private bool eulaIsAccepted;

    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        
        var response = await DataContext.Instance.UserManagementApi()
            .GetActiveEulaV2Async();

        if (response != null)
        {
            // Set properties on viewModel
            PdfContent = response.Base64;
            EulaId = response.Id;
            // A signature for a different EULA id counts as not accepted, so a newer active EULA
            // must be signed again.
            EulaIsAccepted = response.Id == (TenantContext.Instance.CurrentUser.SignedEula?.EulaId ?? "");
            
            AppControl.HideLoading();
        }
        else
        {
            // If no EULA available --> Navigate to Dashboard page
            AppControl.HideLoading();
            AppControl.NavigateToDashboardPage();
        }
    }
    
    [RelayCommand]
    private async Task EulaAccept()
    {
        await AppControl.ShowLoadingAsync();
        try
        {
            // If this call throws, SignedEula is left unchanged and no navigation happens; the
            // exception propagates after the loading indicator is hidden.
            await DataContext.Instance.UserManagementApi()
                .SelfSignEulaV2Async(EulaId);

            // Update tenant context since EULA is now signed
            TenantContext.Instance.CurrentUser.SignedEula = new()
            {
                EulaId = EulaId,
                SignedAt = DateTimeOffset.Now
            };

            // Navigate to Dashboard page
            AppControl.NavigateToDashboardPage();
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    [RelayCommand]
    private async Task EulaDeny()
    {
        // Denying logs out without calling the API, so any existing signature stays as it is.
        await AppControl.LogOut();
    }

    [RelayCommand]
    private void EulaCancel()
    {
        // Navigate to Dashboard page
        AppControl.NavigateToDashboardPage();
    }

    [RelayCommand]
    private async Task EulaRevoke()
    {
        await AppControl.ShowLoadingAsync();
        try
        {
            await DataContext.Instance.UserManagementApi()
                .SelfRevokeEulaV2Async();

            // Remove signature from tenant context since EULA signature revoked
            TenantContext.Instance.CurrentUser.SignedEula = null;
            // The local signature is cleared before logging out, so revoking always ends the
            // session.
            await AppControl.LogOut();
        }
        finally
        {
            AppControl.HideLoading();
        }
    }
}
