/*
 * Loads the current organization's work-file imports, replaces uploader and generator identifiers
 * with display names, and shows either every file or only the current user's uploads. LoadAsync
 * runs on initialization and on the refresh command. It builds the set of identifiers that count
 * as the current user, then an identifier-to-name dictionary, then fetches up to 999 work files,
 * rewrites their names and filters them. GetIdentityKeys normalizes every identifier, so a value
 * and the part after its last '|' both match. A failure other than NotSupportedOfflineException
 * clears the list and shows the error message.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.ViewModels;

public partial class WorkFileImportsViewModel : ObservableObject
{
    /// <summary>
    /// Unfiltered result of the last load; WorkFiles is always derived from it by ApplyFilter, so
    /// toggling the filter needs no new request.
    /// </summary>
    private List<WorkFileSimpleResponseDto> _allWorkFiles = [];
    /// <summary>
    /// Case-insensitive and rebuilt on every load; after AddCurrentUserDisplayNames it also holds
    /// the user's display names.
    /// </summary>
    private HashSet<string> _currentUserIdentifiers = new(StringComparer.OrdinalIgnoreCase);

    [ObservableProperty]
    private List<WorkFileSimpleResponseDto> _workFiles = [];

    [ObservableProperty]
    private bool _showOnlyMyWorkFiles = true;

    [ObservableProperty]
    private string _statusMessage = string.Empty;

    public async Task InitializeAsync()
    {
        await LoadAsync();
    }

    [RelayCommand]
    private async Task Refresh()
    {
        await LoadAsync();
    }

    private async Task LoadAsync()
    {
        await AppControl.ShowLoadingAsync();
        try
        {
            // Order matters: the identifier set must exist before AddCurrentUserDisplayNames
            // extends it, and both must be complete before ApplyFilter runs.
            _currentUserIdentifiers = await GetCurrentUserIdentifiersAsync();
            var names = await GetTenantUserNamesAsync();
            AddCurrentUserDisplayNames(names);
            var response = await DataContext.Instance
                .WorkFileImportApi()
                .GetWorkFilesAsync(TenantContext.Instance.CurrentOrganization.Id, skip: 0, take: 999);

            // A null response or null Items becomes an empty list, which ApplyFilter reports with
            // the empty-imports message.
            _allWorkFiles = response?.Items?.ToList() ?? [];
            // Only the first 20 files get hook values, in the form status|processed|total|conflict
            // count.
            foreach (var workFile in _allWorkFiles.Take(20))
            {
                AutomationTestHooks.WriteContextValue(
                    $"workFileImport:{workFile.Id}",
                    $"{workFile.Status}|{workFile.ProcessedRecords}|{workFile.TotalRecords}|{workFile.UnresolvedConflicts.Count}");
            }

            // Mutates the DTOs in place; it must run before ApplyFilter because
            // IsCurrentUsersUpload then compares against resolved display names, not raw IDs.
            FormatUserNames(_allWorkFiles, names);
            ApplyFilter();
        }
        catch (NotSupportedOfflineException)
        {
            // Rethrown so the general handler below does not turn it into a toast; the finally
            // block still hides the loading indicator.
            throw;
        }
        catch (Exception e)
        {
            _allWorkFiles = [];
            WorkFiles = [];
            StatusMessage = e.Message;
            AppControl.SetToast(Strings.common_workfiles, e.Message, InfoBarSeverity.Error);
        }
        finally
        {
            AppControl.HideLoading();
        }
    }

    /// <summary>
    /// Toolkit-generated hook for ShowOnlyMyWorkFiles; it re-filters the cached list without
    /// reloading.
    /// </summary>
    partial void OnShowOnlyMyWorkFilesChanged(bool value)
    {
        ApplyFilter();
    }

    private void ApplyFilter()
    {
        if (_allWorkFiles.Count == 0)
        {
            WorkFiles = [];
            StatusMessage = Strings.workfile_imports_empty;
            return;
        }

        WorkFiles = ShowOnlyMyWorkFiles
            ? _allWorkFiles.Where(IsCurrentUsersUpload).ToList()
            : _allWorkFiles.ToList();
        // A separate message tells "the filter hid everything" apart from "there are no imports at
        // all".
        StatusMessage = WorkFiles.Count == 0 ? Strings.workfile_imports_filtered_empty : string.Empty;
    }

    private bool IsCurrentUsersUpload(WorkFileSimpleResponseDto workFile)
    {
        // Blank uploaders never count as the current user; the value is trimmed because the set
        // holds trimmed keys.
        return !string.IsNullOrWhiteSpace(workFile.UploadedBy) &&
               _currentUserIdentifiers.Contains(workFile.UploadedBy.Trim());
    }

    private static async Task<Dictionary<string, string>> GetTenantUserNamesAsync()
    {
        // The current user's Id and Email are added first, and TryAdd keeps the first name, so
        // tenant entries with the same key cannot override them.
        var userNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        AddUserName(userNames, TenantContext.Instance.CurrentUser.Id, TenantContext.Instance.CurrentUser.Name);
        AddUserName(userNames, TenantContext.Instance.CurrentUser.Email, TenantContext.Instance.CurrentUser.Name);

        try
        {
            var tenantUsers = await DataContext.Instance
                .UserManagementApi()
                .TenantUserUserNameResolveV2Async(TenantContext.Instance.CurrentOrganization.Id);
            // A null result is treated as an empty user list.
            foreach (var tenantUser in tenantUsers ?? [])
            {
                AddUserName(userNames, tenantUser.Id, tenantUser.Name);
            }
        }
        catch
        {
            // WorkFile uploaders may not be tenant users; unresolved IDs still render as safe fallback text.
        }

        return userNames;
    }

    private void AddCurrentUserDisplayNames(IReadOnlyDictionary<string, string> userNames)
    {
        // Iterates over a snapshot because AddIdentifier adds to the same set inside the loop; for
        // example an ID that maps to "Jane Doe" adds "Jane Doe".
        foreach (var identifier in _currentUserIdentifiers.ToArray())
        {
            foreach (var key in GetIdentityKeys(identifier))
            {
                if (userNames.TryGetValue(key, out var displayName))
                {
                    AddIdentifier(_currentUserIdentifiers, displayName);
                }
            }
        }
    }

    private static void FormatUserNames(IEnumerable<WorkFileSimpleResponseDto> workFiles, IReadOnlyDictionary<string, string> userNames)
    {
        foreach (var workFile in workFiles)
        {
            workFile.UploadedBy = ResolveUserName(workFile.UploadedBy, userNames);
            workFile.GeneratedBy = ResolveUserName(workFile.GeneratedBy, userNames);
        }
    }

    private static string ResolveUserName(string? value, IReadOnlyDictionary<string, string> userNames)
    {
        // Tries the full value, then its suffix: "org|u42" looks up "org|u42", then "u42"; if
        // neither is found, FormatUnknownUser returns "u42".
        foreach (var key in GetIdentityKeys(value))
        {
            if (userNames.TryGetValue(key, out var displayName))
            {
                return displayName;
            }
        }

        return FormatUnknownUser(value);
    }

    private static void AddUserName(Dictionary<string, string> userNames, string? id, string? name)
    {
        if (string.IsNullOrWhiteSpace(id))
            return;

        // A missing name falls back to the ID's suffix, so that user still gets a readable label.
        var displayName = string.IsNullOrWhiteSpace(name) ? FormatUnknownUser(id) : name.Trim();
        foreach (var key in GetIdentityKeys(id))
        {
            userNames.TryAdd(key, displayName);
        }
    }

    private static IEnumerable<string> GetIdentityKeys(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
            yield break;

        var trimmed = value.Trim();
        yield return trimmed;

        var separatorIndex = trimmed.LastIndexOf('|');
        // The separator must not be the last character: "abc|" yields only "abc|", while "a|b"
        // yields "a|b" and "b".
        if (separatorIndex >= 0 && separatorIndex < trimmed.Length - 1)
        {
            yield return trimmed[(separatorIndex + 1)..];
        }
    }

    private static string FormatUnknownUser(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            // Blank input maps to the localized unknown-user text rather than an empty label.
            return Strings.common_unknown_user;
        }

        var trimmed = value.Trim();
        var separatorIndex = trimmed.LastIndexOf('|');
        return separatorIndex >= 0 && separatorIndex < trimmed.Length - 1
            ? trimmed[(separatorIndex + 1)..]
            : trimmed;
    }

    private static async Task<HashSet<string>> GetCurrentUserIdentifiersAsync()
    {
        var identifiers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        AddIdentifier(identifiers, TenantContext.Instance.CurrentUser.Id);
        AddIdentifier(identifiers, TenantContext.Instance.CurrentUser.Email);
        AddIdentifier(identifiers, TenantContext.Instance.CurrentUser.Name);
        // Adds the alias of the tenant identity for the current organization; when there is none,
        // null is passed and skipped.
        AddIdentifier(
            identifiers,
            TenantContext.Instance.CurrentUser.TenantIdentities
                .FirstOrDefault(x => x.TenantId == TenantContext.Instance.CurrentOrganization.Id)
                ?.Alias);

        // Settings may be null; the resulting null values are ignored by AddIdentifier.
        var currentUserSettings = await UserSettingsService.GetCurrentSettings();
        AddIdentifier(identifiers, currentUserSettings?.UserId);
        AddIdentifier(identifiers, currentUserSettings?.UserName);
        return identifiers;
    }

    private static void AddIdentifier(HashSet<string> identifiers, string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return;

        // Adds both the full trimmed value and its suffix, so either form in UploadedBy matches.
        foreach (var key in GetIdentityKeys(value))
        {
            identifiers.Add(key);
        }
    }
}
