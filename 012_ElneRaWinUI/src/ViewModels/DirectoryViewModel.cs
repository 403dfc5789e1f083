/*
 * Drives a directory browser over a tree of project nodes: it loads the tree once through a cached
 * structure API, shows the children of the node named by DirectoryId, and filters the current
 * subtree by search text. InitializeAsync fetches the tree, then calls SetCurrentDirectory, which
 * resolves the node and sets the titles; SetCurrentDirectory then calls ApplySearch, which fills
 * Children. Clicking a bolt connection either opens its hardware page or toggles it in
 * SelectedDirectories, up to CanSelectNumber. Every change to that collection reruns
 * SyncDirectorySelectionFlags over the whole tree. GoToNextStep fetches the constraints and bolts
 * for each selection before advancing the flow.
 */
using System.Collections.ObjectModel;
using System.Threading;
using ElneRa.WinUI.Views.Project;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Extensions;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.WinUI.Helpers;
using LoadingHelper = BRALEREX.ElneRa.Communication.Helpers.AppControl;

namespace ElneRa.WinUI.ViewModels;

public partial class DirectoryViewModel : ObservableObject
{
    /// <summary>
    /// Replaced on each InitializeAsync call; CancelInitialization cancels, disposes and clears it.
    /// </summary>
    private CancellationTokenSource? _initializeCts;
    /// <summary>
    /// Holds the source of the newest ApplySearch run; it is swapped atomically so that starting a
    /// search cancels the one before it.
    /// </summary>
    private CancellationTokenSource? _searchCts;
    /// <summary>
    /// Unfiltered children of the current directory, set by SetCurrentDirectory and used by
    /// ApplySearch as its source.
    /// </summary>
    private ICollection<TreeNodeReadDto> _currentDirectoryChildren = [];
    /// <summary>
    /// Names along the path to the current directory, passed to the search as the prefix of each
    /// result's tree path.
    /// </summary>
    private string[] _currentDirectoryPathSegments = [];
    internal static readonly TimeSpan DirectoryTreeCacheDuration = TimeSpan.FromMinutes(5);
    [ObservableProperty]
    public partial ICollection<TreeNodeReadDto> Directories { get; set; }
    [ObservableProperty]
    public partial string DirectoryId { get; set; }
    [ObservableProperty]
    public partial string FixedTitle { get; set; }
    [ObservableProperty]
    public partial string Title { get; set; } = Strings.common_projects;
    [ObservableProperty]
    public partial string ParentTitle { get; set; } = string.Empty;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ContentVerticalAlignment))]
    public partial ICollection<TreeNodeReadDto> Children { get; set; } = [];
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsSearchMode))]
    [NotifyPropertyChangedFor(nameof(ShowResults))]
    [NotifyPropertyChangedFor(nameof(ContentVerticalAlignment))]
    public partial string SearchText { get; set; } = string.Empty;
    [ObservableProperty]
    public partial int CanSelectNumber { get; set; }
    [ObservableProperty]
    public partial bool AutoContinueOnSelectNumberMet { get; set; }
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowResults))]
    [NotifyPropertyChangedFor(nameof(ContentVerticalAlignment))]
    public partial bool BrowsingEnabled { get; set; } = true;
    [ObservableProperty]
    public partial bool ShowBackButton { get; set; } = true;
    [ObservableProperty]
    public partial bool ShowFavorateButton { get; set; } = true;
    [ObservableProperty]
    public partial ObservableCollection<TreeNodeReadDto> SelectedDirectories { get; set; } = [];
    [ObservableProperty]
    public partial ICollection<TreeNodeReadDto> SelectedProjects { get; set; }
    [ObservableProperty]
    public partial ICollection<BoltConstraintsDto> SelectedBoltConnectionsConstraints { get; set; }
    [ObservableProperty]
    public partial ICollection<ICollection<BoltReadDto>> SelectedBoltConnectionsCurrentBolts { get; set; }
    public bool IsSearchMode => !string.IsNullOrWhiteSpace(SearchText);
    public bool ShowResults => BrowsingEnabled || IsSearchMode;
    /// <summary>
    /// Example: BrowsingEnabled false with an empty search gives ShowResults false, so the content
    /// is centered even if Children has items.
    /// </summary>
    public VerticalAlignment ContentVerticalAlignment =>
        ShowResults && Children?.Count > 0 ? VerticalAlignment.Top : VerticalAlignment.Center;
    public DirectoryViewModel() : base()
    {
        // Subscribes to the initial collection; a replacement collection is handled in
        // OnSelectedDirectoriesChanged.
        SelectedDirectories.CollectionChanged += SelectedDirectories_CollectionChanged;
    }

    public async Task InitializeAsync()
    {
        await LoadingHelper.ShowLoadingAsync();
        // Stops any earlier initialization and search before creating the new token.
        CancelInitialization();
        _initializeCts = new CancellationTokenSource();
        var cancellationToken = _initializeCts.Token;
        try
        {
            // Fetches only when no tree was supplied; pages opened by ClickDirectory arrive with
            // the tree already set.
            if (Directories == null)
            {
                var structureApi = DataContext.Instance.CachedStructureApi(DirectoryTreeCacheDuration);
                var organizationId = TenantContext.Instance.CurrentOrganization.Id;
                Directories = await structureApi.GetAllRootProjectDirectoryTreeV2Async(organizationId, cancellationToken: cancellationToken);
            }
            // A run superseded during the fetch stops here; the finally block still hides the
            // loading indicator.
            if (cancellationToken.IsCancellationRequested) return;
            var roots = Directories ?? [];
            var preferredProjectName = AutomationTestHooks.GetLiveProjectName();
            // A project name from the automation hook narrows the roots searched for a bolt
            // connection; if no root matches, every root is kept. Directories itself is not
            // changed.
            if (!string.IsNullOrWhiteSpace(preferredProjectName))
            {
                var preferredRoots = roots.Where(root => string.Equals(root.Name, preferredProjectName, StringComparison.OrdinalIgnoreCase)).ToArray();
                if (preferredRoots.Length > 0)
                {
                    roots = preferredRoots;
                }
            }

            // Deferred query; it walks each root depth-first and keeps only bolt connection nodes.
            var boltConnections = roots
                    .SelectMany(root => EnumerateDirectoryTree([root]))
                    .Where(node => node.RefType == RefTypes.BoltConnection);
            var preferredBoltConnectionName = AutomationTestHooks.GetLiveBoltConnectionName();
            if (!string.IsNullOrWhiteSpace(preferredBoltConnectionName))
            {
                boltConnections = boltConnections
                    .Where(node => string.Equals(node.Name, preferredBoltConnectionName, StringComparison.OrdinalIgnoreCase));
            }

            // The first match, or null if there is none, is written out as the automation context
            // values.
            var preferredBoltConnection = boltConnections.FirstOrDefault();
            AutomationTestHooks.WriteContextValue("availableBoltConnectionId", preferredBoltConnection?.RefId);
            AutomationTestHooks.WriteContextValue("availableBoltConnectionName", preferredBoltConnection?.Name);
            // Runs after the tree is available so the current directory and selection flags
            // reflect it.
            await SetCurrentDirectory();
            SyncDirectorySelectionFlags();
        }
        catch (OperationCanceledException)
        {
            return;
        }
        finally
        {
            LoadingHelper.HideLoading();
        }
    }
    /// <summary>
    /// Cancels any running search too; a second call stops at the null check because the field was
    /// cleared.
    /// </summary>
    public void CancelInitialization()
    {
        CancelSearch();
        if (_initializeCts == null) return;
        if (!_initializeCts.IsCancellationRequested) _initializeCts.Cancel();
        _initializeCts.Dispose();
        _initializeCts = null;
    }
    [RelayCommand]
    private async Task DirectoryClicked(TreeNodeReadDto directory)
    {
        if (directory.RefType == RefTypes.BoltConnection)
        {
            // With no selection allowed, the click opens the hardware collection for this
            // connection instead.
            if (CanSelectNumber == 0)
            {
                LoadingHelper.NavigateTo<HardwareCollectionPage>(new HardwareCollectionViewModel { HardwareCollectionId = directory.RefId });
            }
            else
            {
                SelectedDirectories ??= [];
                // Toggles by RefId. Example: with CanSelectNumber 2 and two already selected,
                // clicking a third unselected connection changes nothing.
                var existing = SelectedDirectories.FirstOrDefault(selected => IsSameDirectory(selected, directory));
                var selectionChanged = false;
                if (existing != null)
                {
                    SelectedDirectories.Remove(existing);
                    selectionChanged = true;
                }
                else if (CanSelectNumber > SelectedDirectories.Count)
                {
                    SelectedDirectories.Add(directory);
                    selectionChanged = true;
                }

                if (selectionChanged)
                {
                    SyncDirectorySelectionFlags();
                }

                // Example: with CanSelectNumber 1 and auto-continue on, the first selection
                // immediately calls GoToNextStep.
                if (AutoContinueOnSelectNumberMet && CanSelectNumber != 0 && CanSelectNumber == SelectedDirectories.Count)
                {
                    await GoToNextStep();
                }
            }
        }
        else
        {
            // Any other node type is treated as a folder to open.
            await ClickDirectory(directory);
        }
    }

    public async Task SetCurrentDirectory()
    {
        TreeNodeReadDto foundNodeForTitle = null;
        if (string.IsNullOrEmpty(DirectoryId))
        {
            Title = Strings.common_projects;
            _currentDirectoryChildren = Directories ?? [];
            _currentDirectoryPathSegments = [];
        }
        else
        {
            // An id not found in the tree falls back to showing the roots, like an empty id.
            var (found, foundNode, pathSegments) = Directories.FindNodeAndPathSegments(DirectoryId);
            if (!found)
            {
                Title = Strings.common_projects;
                _currentDirectoryChildren = Directories ?? [];
                _currentDirectoryPathSegments = [];
            }
            else
            {
                foundNodeForTitle = foundNode;
                Title = foundNode.Name;
                _currentDirectoryChildren = foundNode.Children ?? [];
                _currentDirectoryPathSegments = pathSegments ?? [];
            }
        }
        // A non-empty FixedTitle overrides the title chosen above.
        if (!string.IsNullOrEmpty(FixedTitle)) Title = FixedTitle;
        // At the roots foundNodeForTitle is null, so the parent title is empty.
        ParentTitle = (!ShowBackButton) ? "" : GetParentTitle(foundNodeForTitle);
        // Refilters the new children with the current search text.
        await ApplySearch();
    }
    [RelayCommand]
    private async Task Next()
    {
        await GoToNextStep();
    }
    private async Task ClickDirectory(TreeNodeReadDto directory)
    {
        // Inside a flow the same page is reused. Clearing SearchText triggers its own ApplySearch
        // before SetCurrentDirectory applies the new directory.
        if (LoadingHelper.HasFlow())
        {
            await LoadingHelper.ShowLoadingAsync();
            SearchText = string.Empty;
            DirectoryId = directory.RefId;
            await SetCurrentDirectory();
            LoadingHelper.HideLoading();
        }
        else
        {
            // Outside a flow a new page is pushed, sharing the loaded tree and the same selection
            // collection.
            LoadingHelper.NavigateTo<DirectoryPage>(new DirectoryViewModel
            {
                DirectoryId = directory.RefId,
                SelectedDirectories = SelectedDirectories,
                CanSelectNumber = CanSelectNumber,
                AutoContinueOnSelectNumberMet = AutoContinueOnSelectNumberMet,
                FixedTitle = FixedTitle,
                BrowsingEnabled = BrowsingEnabled,
                Directories = Directories
            });
        }
    }
    private async Task GoToNextStep()
    {
        await LoadingHelper.ShowLoadingAsync();
        // All three lists are rebuilt from scratch on each call, one API round trip pair per
        // selection in sequence.
        SelectedProjects = [];
        SelectedBoltConnectionsConstraints = [];
        SelectedBoltConnectionsCurrentBolts = [];
        foreach (var item in SelectedDirectories)
        {
            var connection = await DataContext.Instance.StructureApi().GetBoltConnectionV2Async(item.RefId, TenantContext.Instance.CurrentOrganization.Id);
            SelectedBoltConnectionsConstraints.Add(connection.BoltConstraints);
            var bolts = await DataContext.Instance.TaggedHardwareApi().GetBoltsOfBoltConnectionV2Async(item.RefId, TenantContext.Instance.CurrentOrganization.Id);
            SelectedBoltConnectionsCurrentBolts.Add(bolts.Items.OrderByIndex());
            // The parent project is looked up in the loaded tree, not fetched.
            var parent = Directories.FindNode(item.ParentRefId);
            if (parent != null) SelectedProjects.Add(parent);
        }
        LoadingHelper.HideLoading();
        // The flow advances only after every selection has been fetched.
        FlowManager.Instance.NextStep();
    }
    [RelayCommand]
    private void ToggleEnableBrowse()
    {
        BrowsingEnabled = !BrowsingEnabled;
    }
    [RelayCommand]
    private async Task NavigateBackOne()
    {
        // Inside a flow this moves to the parent node in place; otherwise it uses page back
        // navigation.
        if (LoadingHelper.HasFlow())
        {
            // `node` comes straight from the current DirectoryId; at the root it is null and the
            // project roots are shown again.
            var node = Directories.FindNode(DirectoryId);
            var parentNode = node == null ? null : Directories.FindNode(node.ParentRefId);
            if (parentNode != null)
            {
                await ClickDirectory(parentNode);
            }
            else
            {
                // Clearing the id makes SetCurrentDirectory show the roots.
                DirectoryId = null;
                await SetCurrentDirectory();
            }
        }
        else
        {
            LoadingHelper.GoBack();
        }
    }

    /// <summary>
    /// Runs on every change to SearchText, so each keystroke starts a new search that cancels the
    /// previous one.
    /// </summary>
    async partial void OnSearchTextChanged(string value)
    {
        await ApplySearch();
    }

    private async Task ApplySearch()
    {
        var searchCts = new CancellationTokenSource();
        // Publishes this run's source and cancels the previous run, whose results are then
        // discarded.
        var previousCts = Interlocked.Exchange(ref _searchCts, searchCts);
        previousCts?.Cancel();
        var cancellationToken = searchCts.Token;
        // Captures the text at the start so later edits don't change this run.
        var searchTerm = SearchText;
        try
        {
            await LoadingHelper.ShowLoadingAsync();
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                Children = await Task.Run(() => _currentDirectoryChildren, cancellationToken);
                return;
            }

            // Trimmed only after the whitespace check, so "  bolt " searches for "bolt".
            searchTerm = searchTerm.Trim();
            // Snapshots the fields so the background work sees a consistent directory even if
            // navigation changes them meanwhile.
            var currentDirectoryChildren = _currentDirectoryChildren;
            var currentDirectoryPathSegments = _currentDirectoryPathSegments;
            // Each hit's path segments are joined, e.g. ["Site", "Floor 2"] becomes "Site / Floor
            // 2"; cancellation is checked once per node.
            var result = await Task.Run(() =>
                currentDirectoryChildren.GetAlNodesAndPathSegments(currentDirectoryPathSegments)
                    .Where(result =>
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        return !string.IsNullOrEmpty(result.node?.Name) && result.node.Name.Contains(searchTerm, StringComparison.OrdinalIgnoreCase);
                    })
                    .Select(result => (result.node, treePath: string.Join(" / ", result.pathSegments)))
                    .ToList(), cancellationToken);
            // Checked again after the background work so a superseded run writes neither
            // SearchTreePath nor Children.
            cancellationToken.ThrowIfCancellationRequested();
            foreach (var (node, treePath) in result)
            {
                // The path is stored on the shared node objects so the list can show where each
                // hit lives.
                node.SearchTreePath = treePath;
            }

            Children = new List<TreeNodeReadDto>(result.Select(result => result.node));
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
        }
        finally
        {
            LoadingHelper.HideLoading();
            // Clears the field only if no newer search has replaced it, so the newer source stays
            // reachable for cancellation.
            if (_searchCts == searchCts) _searchCts = null;
            searchCts.Dispose();
        }
    }

    private void CancelSearch()
    {
        // Only signals cancellation; clearing and disposing the source is left to the finally
        // block of the running ApplySearch.
        if (_searchCts == null) return;
        if (!_searchCts.IsCancellationRequested) _searchCts.Cancel();
    }
    /// <summary>
    /// Null gives empty, a root gives the projects label, and any other node gives its parent's
    /// name, or empty if the parent isn't found.
    /// </summary>
    private string GetParentTitle(TreeNodeReadDto forTreeNode)
    {
        if (forTreeNode == null)
            return string.Empty;

        if (forTreeNode.IsRoot)
        {
            return Strings.common_projects;
        }

        var parent = Directories.FindNode(forTreeNode.ParentRefId);
        // Cycle guard: if FindNode returns the same node, return empty
        if (parent == forTreeNode) return string.Empty;
        return parent?.Name ?? "";
    }

    private void SyncDirectorySelectionFlags()
    {
        // Collects selected RefIds with ordinal comparison, skipping null nodes and blank ids.
        var selectedRefIds = new HashSet<string>((SelectedDirectories ?? [])
            .Where(directory => !string.IsNullOrWhiteSpace(directory?.RefId))
            .Select(directory => directory.RefId), StringComparer.Ordinal);
        foreach (var root in Directories ?? [])
        {
            SyncDirectorySelectionFlags(root, root, selectedRefIds, []);
        }
    }

    /// <summary>
    /// Walks the subtree, setting IsSelected on every node; a selected bolt connection also
    /// receives its root and the path down to it.
    /// </summary>
    private static void SyncDirectorySelectionFlags(
        TreeNodeReadDto node,
        TreeNodeReadDto root,
        ISet<string> selectedRefIds,
        List<TreeNodeReadDto> path)
    {
        if (node == null) return;

        // Push and pop keep path equal to the chain from the root to the current node during
        // recursion.
        path.Add(node);
        node.IsSelected = selectedRefIds.Contains(node.RefId);
        if (node.IsSelected && node.RefType == RefTypes.BoltConnection)
        {
            node.ApplyTreePathDetails(root, path);
        }

        foreach (var child in node.Children ?? [])
        {
            SyncDirectorySelectionFlags(child, root, selectedRefIds, path);
        }

        path.RemoveAt(path.Count - 1);
    }

    /// <summary>
    /// Yields nodes in pre-order, skipping null entries; the recursion depth equals the tree depth.
    /// </summary>
    private static IEnumerable<TreeNodeReadDto> EnumerateDirectoryTree(ICollection<TreeNodeReadDto>? nodes)
    {
        if (nodes == null) yield break;

        foreach (var node in nodes)
        {
            if (node == null) continue;

            yield return node;
            foreach (var descendant in EnumerateDirectoryTree(node.Children))
            {
                yield return descendant;
            }
        }
    }

    private void SelectedDirectories_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Resyncs the flags and raises a change for the property itself, since mutating the
        // collection does not raise it.
        SyncDirectorySelectionFlags();
        OnPropertyChanged(nameof(SelectedDirectories));
    }

    partial void OnSelectedDirectoriesChanging(ObservableCollection<TreeNodeReadDto> oldValue, ObservableCollection<TreeNodeReadDto> newValue)
    {
        // Detaches from the outgoing collection so its later changes no longer touch this tree.
        if (oldValue != null)
        {
            oldValue.CollectionChanged -= SelectedDirectories_CollectionChanged;
        }
    }

    partial void OnSelectedDirectoriesChanged(ObservableCollection<TreeNodeReadDto> value)
    {
        if (value != null)
        {
            value.CollectionChanged += SelectedDirectories_CollectionChanged;
        }
        // A null replacement leaves every node's IsSelected false.
        SyncDirectorySelectionFlags();
    }

    private static bool IsSameDirectory(TreeNodeReadDto? left, TreeNodeReadDto? right)
    {
        // Nodes match by RefId with ordinal comparison; null never matches.
        if (left == null || right == null) return false;

        return string.Equals(left.RefId, right.RefId, StringComparison.Ordinal);
    }
}
