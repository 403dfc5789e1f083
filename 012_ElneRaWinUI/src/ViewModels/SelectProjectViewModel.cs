/*
 * Loads the project tree for the active tenant, lets the user choose bolt connections from it, and
 * on Next fetches each chosen connection's constraints and ordered bolts before moving the app
 * flow forward. CanSelectMultiple only switches the wording of four bound labels between single
 * and multiple forms. InitializeAsync must run first, because the automation preselection and
 * FindRootFor both read the loaded HardwareCollections. Any property change re-checks whether Next
 * can run. Next fills two lists whose positions line up with SelectedHardwareCollections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

public partial class SelectProjectViewModel : ObservableObject
{
    /// <summary>
    /// Changing this flag raises change notifications for the four text properties below, so bound
    /// labels swap between single and multiple wording together.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProjectTitle))]
    [NotifyPropertyChangedFor(nameof(ProjectDescription))]
    [NotifyPropertyChangedFor(nameof(SelectBoltConnectionTitle))]
    [NotifyPropertyChangedFor(nameof(BoltConnectionTitle))]
    private bool canSelectMultiple;

    public string ProjectTitle
    {
        get
        {
            if(!CanSelectMultiple)
                return Strings.select_project_single_title;

            return Strings.select_project_multiple_title;
        }
    }

    public string ProjectDescription
    {
        get
        {
            if (!CanSelectMultiple)
                return Strings.select_project_single_description;

            return Strings.select_project_multiple_description;
        }
    }

    public string SelectBoltConnectionTitle
    {
        get
        {
            if (!CanSelectMultiple)
                return Strings.bolt_collection_select_bolt_connection;

            return Strings.bolt_collection_select_least_bolt_connection;
        }
    }

    public string BoltConnectionTitle
    {
        get
        {
            if (!CanSelectMultiple)
                return Strings.common_bolt_connection;

            return Strings.common_bolt_connections;
        }
    }

    [ObservableProperty]
    private TenantReadDto selectedOrganization;

    [ObservableProperty]
    private ICollection<TreeNodeReadDto> selectedHardwareCollections = new List<TreeNodeReadDto>();

    /// <summary>
    /// Filled by Next with one entry per selected connection, in the same order as
    /// SelectedHardwareCollections.
    /// </summary>
    [ObservableProperty]
    private ICollection<BoltConstraintsDto> selectedHardwareCollectionsConstraints = new List<BoltConstraintsDto>();

    /// <summary>
    /// One inner collection of bolts per selected connection, at the same index as that connection
    /// in SelectedHardwareCollections.
    /// </summary>
    [ObservableProperty]
    private ICollection<ICollection<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>> selectedHardwareCollectionsCurrentBolts = new List<ICollection<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>>();

    [ObservableProperty]
    private ICollection<TreeNodeReadDto> selectedProjectCollections = new List<TreeNodeReadDto>();

    [ObservableProperty]
    private ICollection<TreeNodeReadDto> hardwareCollections = new List<TreeNodeReadDto>();

    [ObservableProperty]
    private string selectedHardwareCollectionText = Strings.bolt_collection_select_bolt_connection;

    public async Task InitializeAsync()
	{
        await AppControl.ShowLoadingAsync();

        var t = await DataContext.Instance.StructureApi().GetAllRootProjectDirectoryTreeV2Async(GetTenantId());

        HardwareCollections = t;

        // Runs only after the tree is assigned, since it searches HardwareCollections.
        AutoSelectBoltConnectionsForAutomation();

        AppControl.HideLoading();
    }

    /// <summary>
    /// Preselects up to the hook's requested count of bolt connections when that count is positive.
    /// An optional project name narrows the roots and an optional connection name narrows the
    /// connections, both compared case-insensitively. Example: with a count of 2 and three matching
    /// connections, the first two in depth-first order are chosen.
    /// </summary>
    private void AutoSelectBoltConnectionsForAutomation()
    {
        var desired = AutomationTestHooks.GetGoOfflineBoltConnectionCount();
        if (desired <= 0)
            return;

        var roots = HardwareCollections ?? new List<TreeNodeReadDto>();
        var preferredProjectName = AutomationTestHooks.GetLiveProjectName();
        if (!string.IsNullOrWhiteSpace(preferredProjectName))
        {
            roots = roots
                .Where(root => string.Equals(root.Name, preferredProjectName, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        var allConnections = roots
            .SelectMany(root => EnumerateBoltConnections(new[] { root }))
            .ToList();
        var preferredBoltConnectionName = AutomationTestHooks.GetLiveBoltConnectionName();
        if (!string.IsNullOrWhiteSpace(preferredBoltConnectionName))
        {
            allConnections = allConnections
                .Where(connection => string.Equals(connection.Name, preferredBoltConnectionName, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        var selectedConnections = allConnections
            .Take(desired)
            .ToList();

        // With no match, the current selection and its text are left as they were.
        if (selectedConnections.Count == 0)
            return;

        SelectedHardwareCollections = selectedConnections;
        SelectedHardwareCollectionText = string.Join(", ", selectedConnections.Select(x => x.Name));
        // Only the first selected connection's id and name are written out, even when several are
        // chosen.
        AutomationTestHooks.WriteContextValue("boltConnectionId", selectedConnections[0].RefId);
        AutomationTestHooks.WriteContextValue("boltConnectionName", selectedConnections[0].Name);
        NextCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Walks the tree depth-first, yielding a node before its descendants. Children of a bolt
    /// connection are still searched, so nested connections are found too. A null child list counts
    /// as empty.
    /// </summary>
    private static IEnumerable<TreeNodeReadDto> EnumerateBoltConnections(IEnumerable<TreeNodeReadDto> nodes)
    {
        foreach (var node in nodes ?? Array.Empty<TreeNodeReadDto>())
        {
            if (node.RefType == RefTypes.BoltConnection)
                yield return node;

            foreach (var child in EnumerateBoltConnections(node.Children))
                yield return child;
        }
    }

    private string GetTenantId()
    {
        // Uses the chosen organization when there is one, otherwise the tenant context's current
        // organization.
        return SelectedOrganization?.Id ?? TenantContext.Instance.CurrentOrganization.Id;
    }


    /// <summary>
    /// Next is enabled only while at least one connection is selected.
    /// </summary>
    private bool ModelIsValid()
    {
        return SelectedHardwareCollections is not null && SelectedHardwareCollections.Count > 0;
    }

    /// <summary>
    /// Re-queries Next's CanExecute after every property change, so replacing
    /// SelectedHardwareCollections updates the button. Adding items to the existing collection in
    /// place raises no property change and so triggers no re-check.
    /// </summary>
    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
    {
        base.OnPropertyChanged(args);
        NextCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Returns the top-level entry whose subtree holds this exact instance. It returns null for a
    /// null node, or for a node that is not in the tree, including a separate object with equal
    /// values.
    /// </summary>
    public TreeNodeReadDto FindRootFor(TreeNodeReadDto node)
    {
        if (node is null)
            return null;

        foreach (var root in HardwareCollections ?? Array.Empty<TreeNodeReadDto>())
        {
            if (ContainsNode(root, node))
                return root;
        }

        return null;
    }

    /// <summary>
    /// Matches by reference identity only, recursing through Children and stopping at the first
    /// hit.
    /// </summary>
    static bool ContainsNode(TreeNodeReadDto parent, TreeNodeReadDto target)
    {
        if (ReferenceEquals(parent, target))
            return true;

        if (parent.Children is null)
            return false;

        foreach (var child in parent.Children)
        {
            if (ContainsNode(child, target))
                return true;
        }

        return false;
    }

    [RelayCommand(CanExecute = nameof(ModelIsValid))]
    private async Task Next()
    {
        await AppControl.ShowLoadingAsync();

        // Clearing first keeps both lists aligned with the current selection when Next runs again.
        SelectedHardwareCollectionsConstraints.Clear();
        SelectedHardwareCollectionsCurrentBolts.Clear();

        foreach (var arg in SelectedHardwareCollections)
        {
            var tenantId = GetTenantId();
            
            var boltConnectionData = await DataContext.Instance.StructureApi().GetBoltConnectionV2Async(arg.RefId, tenantId);
            SelectedHardwareCollectionsConstraints.Add(boltConnectionData.BoltConstraints);

            // A take of int.MaxValue asks for all bolts in one page, and the result is then put in
            // index order.
            var boltsOfConnection = (await DataContext.Instance.TaggedHardwareApi().GetBoltsOfBoltConnectionV2Async(arg.RefId, tenantId, skip: 0, take: int.MaxValue)).Items.OrderByIndex();
            SelectedHardwareCollectionsCurrentBolts.Add(boltsOfConnection);
        }

        AppControl.HideLoading();

        // The flow advances only after every selected connection has been loaded.
        FlowManager.Instance.NextStep();
    }
}
