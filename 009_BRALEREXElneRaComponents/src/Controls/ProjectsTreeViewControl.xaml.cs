/*
 * Draws a tree of TreeNodeReadDto items as a flat stack of bordered rows in RowsPanel, each with
 * an expand chevron, a tile and a check box, and keeps a two-level selection. SelectedItems holds
 * the nodes the user picked, and SelectedLogicalItems holds those nodes plus all their
 * descendants. ApplySelection writes both lists, copies the result into each node's IsSelected
 * flag, updates any existing rows in place, and can raise SelectionChanged. Rows, nodes, labels
 * and expansion state are cached by node key (RefId, or the hash code when RefId is blank). A new
 * ItemsSource clears every cache, then reapplies the selection and redraws, so expand, collapse
 * and theme changes only rebuild the panel's child list from cached rows.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;

using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;
/// <summary>
/// this control does not use tokens of a virtualized listview
/// </summary>
public sealed partial class ProjectsTreeViewControl : UserControl
{
    /// <summary>
    /// Changing the source resets all caches and expansion, reapplies the current SelectedItems
    /// without raising SelectionChanged, then redraws.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(
            nameof(ItemsSource),
            typeof(ICollection<TreeNodeReadDto>),
            typeof(ProjectsTreeViewControl),
            new PropertyMetadata(null, OnItemsSourceChanged));

    /// <summary>
    /// Turning multi-select off while more than one item is selected trims to the first item and
    /// raises SelectionChanged. Otherwise the tree is only redrawn.
    /// </summary>
    public static readonly DependencyProperty CanSelectMultipleProperty =
        DependencyProperty.Register(
            nameof(CanSelectMultiple),
            typeof(bool),
            typeof(ProjectsTreeViewControl),
            new PropertyMetadata(false, OnCanSelectMultipleChanged));

    /// <summary>
    /// Values set from outside are reapplied silently. The control's own writes from ApplySelection
    /// are ignored through _isApplyingSelection.
    /// </summary>
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.Register(
            nameof(SelectedItems),
            typeof(ICollection<TreeNodeReadDto>),
            typeof(ProjectsTreeViewControl),
            new PropertyMetadata(null, OnSelectedItemsChanged));

    /// <summary>
    /// Has no change callback. In this class it is written only by ApplySelection, as the expanded
    /// form of SelectedItems.
    /// </summary>
    public static readonly DependencyProperty SelectedLogicalItemsProperty =
        DependencyProperty.Register(
            nameof(SelectedLogicalItems),
            typeof(ICollection<TreeNodeReadDto>),
            typeof(ProjectsTreeViewControl),
            new PropertyMetadata(null));

    /// <summary>
    /// Keys of expanded nodes. Collapsing a node removes its whole subtree, so reopening it shows
    /// its children collapsed.
    /// </summary>
    private readonly HashSet<string> _expandedNodeKeys = new(StringComparer.Ordinal);
    /// <summary>
    /// Rows are built once per key and reused on every render, so the indent width chosen from the
    /// depth at creation stays with the row.
    /// </summary>
    private readonly Dictionary<string, ProjectTreeRow> _rowByNodeKey = new(StringComparer.Ordinal);
    private readonly Dictionary<string, TreeNodeReadDto> _nodeByNodeKey = new(StringComparer.Ordinal);
    /// <summary>
    /// Besides holding labels, a non-empty map tells EnsureNodeCaches that the node caches are
    /// already built.
    /// </summary>
    private readonly Dictionary<string, string> _labelByNodeKey = new(StringComparer.Ordinal);
    /// <summary>
    /// Keys that were marked selected at the last sync, so the next sync can touch only the nodes
    /// whose state differs.
    /// </summary>
    private HashSet<string> _selectedLogicalNodeKeys = new(StringComparer.Ordinal);
    private bool _isApplyingSelection;
    /// <summary>
    /// False after invalidation, so the first sync visits every cached node and resets flags left
    /// over from earlier use.
    /// </summary>
    private bool _selectionFlagsInitialized;

    public event EventHandler<ProjectsTreeViewSelectionChangedEventArgs>? SelectionChanged;

    public ProjectsTreeViewControl()
    {
        InitializeComponent();
        // Reapplies the current selection once loaded, without an event, so node flags and
        // SelectedLogicalItems match SelectedItems.
        Loaded += ProjectsTreeViewControl_Loaded;
        // Redrawing runs UpdateRow on every visible row, which resolves the check mark brushes
        // again for the new theme.
        ActualThemeChanged += ProjectsTreeViewControl_ActualThemeChanged;
    }

    public ICollection<TreeNodeReadDto>? ItemsSource
    {
        get => (ICollection<TreeNodeReadDto>?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public bool CanSelectMultiple
    {
        get => (bool)GetValue(CanSelectMultipleProperty);
        set => SetValue(CanSelectMultipleProperty, value);
    }

    public ICollection<TreeNodeReadDto>? SelectedItems
    {
        get => (ICollection<TreeNodeReadDto>?)GetValue(SelectedItemsProperty);
        set => SetValue(SelectedItemsProperty, value);
    }

    public ICollection<TreeNodeReadDto>? SelectedLogicalItems
    {
        get => (ICollection<TreeNodeReadDto>?)GetValue(SelectedLogicalItemsProperty);
        set => SetValue(SelectedLogicalItemsProperty, value);
    }

    public IReadOnlyList<TreeNodeReadDto> GetLogicalSelection()
        => GetLogicalSelection(SelectedItems);

    /// <summary>
    /// Walks each selected item depth-first, listing it before its descendants and skipping keys
    /// already collected. For example, SelectedItems [P, C], where C is P's child and G is C's
    /// child, gives [P, C, G]; the second visit to C adds nothing.
    /// </summary>
    public static IReadOnlyList<TreeNodeReadDto> GetLogicalSelection(IEnumerable<TreeNodeReadDto>? selectedItems)
    {
        var orderedLogicalItems = new List<TreeNodeReadDto>();
        var logicalKeys = new HashSet<string>(StringComparer.Ordinal);

        foreach (var item in selectedItems ?? Enumerable.Empty<TreeNodeReadDto>())
        {
            CollectSubtree(item, orderedLogicalItems, logicalKeys);
        }

        return orderedLogicalItems;
    }

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ProjectsTreeViewControl)d;
        // Invalidation comes first so no key from the old tree survives. ApplySelection then
        // rebuilds the caches through SyncSelectionFlags, and because the flags are uninitialized,
        // it resets every node in the new tree.
        control.InvalidateNodeCaches();
        control.ApplySelection(control.SelectedItems, raiseEvent: false);
        control.RenderTree();
    }

    private static void OnCanSelectMultipleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ProjectsTreeViewControl)d;
        // A null SelectedItems makes the comparison false, so nothing is trimmed.
        if (!control.CanSelectMultiple && control.SelectedItems?.Count > 1)
        {
            // No redraw is needed on this path, because SyncSelectionFlags updates the existing
            // rows in place.
            control.ApplySelection(control.SelectedItems.Take(1).ToList(), raiseEvent: true);
            return;
        }

        control.RenderTree();
    }

    private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ProjectsTreeViewControl)d;
        // Skips the change that ApplySelection itself makes, which would otherwise re-enter
        // ApplySelection.
        if (control._isApplyingSelection)
            return;

        control.ApplySelection(e.NewValue as IEnumerable<TreeNodeReadDto>, raiseEvent: false);
    }

    private void ProjectsTreeViewControl_Loaded(object sender, RoutedEventArgs e)
    {
        ApplySelection(SelectedItems, raiseEvent: false);
    }

    private void ProjectsTreeViewControl_ActualThemeChanged(FrameworkElement sender, object args)
    {
        RenderTree();
    }

    /// <summary>
    /// Nodes without children are ignored. Collapsing clears the node and all its descendants, and
    /// expanding a root first collapses every other root subtree, so at most one root is open after
    /// a root expands.
    /// </summary>
    private void ToggleExpanded(TreeNodeReadDto? node, int depth)
    {
        if (node == null || !HasChildren(node))
            return;

        var key = GetNodeKey(node);
        if (_expandedNodeKeys.Contains(key))
        {
            RemoveExpandedSubtree(node);
        }
        else
        {
            if (depth == 0)
                CollapseOtherRootNodes(node);

            _expandedNodeKeys.Add(key);
        }

        RenderTree();
    }

    /// <summary>
    /// Works on a copy of the visible selection, with nulls dropped, and passes the result to
    /// ApplySelection, which raises SelectionChanged.
    /// </summary>
    private void ToggleSelection(TreeNodeReadDto? node)
    {
        if (node == null)
            return;

        var selectedItems = (SelectedItems ?? Array.Empty<TreeNodeReadDto>())
            .Where(selectedItem => selectedItem != null)
            .ToList();

        // Matches by RefId when both nodes have one and by reference otherwise, so a clicked node
        // that equals a selected one is deselected even if it is a different instance.
        var exactSelectedItem = selectedItems.FirstOrDefault(selectedItem => IsSameNode(selectedItem, node));
        if (exactSelectedItem != null)
        {
            // Clicking the selected item again clears its selection.
            selectedItems.Remove(exactSelectedItem);
        }
        else if (!CanSelectMultiple)
        {
            // In single-select mode, clicking any unselected node replaces the whole selection
            // with that node.
            selectedItems = [node];
        }
        else
        {
            // The exact match was handled above, so a hit here means the clicked node is a
            // descendant of a selected item. That ancestor is removed, and the clicked node is not
            // added.
            var ancestorSelectedItem = selectedItems.FirstOrDefault(selectedItem => ContainsNode(selectedItem, node));
            if (ancestorSelectedItem != null)
            {
                // A selected parent already contains the clicked node through the logical selection.
                selectedItems.Remove(ancestorSelectedItem);
            }
            else
            {
                // Replace nested selections so SelectedItems contains only the visible user selection.
                selectedItems.RemoveAll(selectedItem => ContainsNode(node, selectedItem));
                // For example, with P selected, clicking P's child C removes P and leaves nothing
                // selected. With C selected, clicking P removes C and adds P.
                selectedItems.Add(node);
            }
        }

        ApplySelection(selectedItems, raiseEvent: true);
    }

    /// <summary>
    /// Nulls are dropped and duplicates by key keep their first occurrence before the logical list
    /// is derived.
    /// </summary>
    private void ApplySelection(IEnumerable<TreeNodeReadDto>? selectedItems, bool raiseEvent)
    {
        var visibleSelection = (selectedItems ?? Enumerable.Empty<TreeNodeReadDto>())
            .Where(selectedItem => selectedItem != null)
            .DistinctBy(GetNodeKey)
            .ToList();

        // Single-select mode must keep at most one visible root selection.
        if (!CanSelectMultiple && visibleSelection.Count > 1)
            visibleSelection = visibleSelection.Take(1).ToList();

        var logicalSelection = GetLogicalSelection(visibleSelection).ToList();
        // The guard is held only around the two property writes, so OnSelectedItemsChanged returns
        // early for this control's own update.
        _isApplyingSelection = true;
        SelectedItems = visibleSelection;
        SelectedLogicalItems = logicalSelection;
        _isApplyingSelection = false;
        // Runs after the properties are written, so node IsSelected flags and row visuals follow
        // the logical selection, including descendants of each picked node.
        SyncSelectionFlags(logicalSelection);

        if (raiseEvent)
            SelectionChanged?.Invoke(this, new ProjectsTreeViewSelectionChangedEventArgs(visibleSelection, logicalSelection));
    }

    /// <summary>
    /// Returns without drawing while RowsPanel is null. Otherwise it clears the panel and refills
    /// it in tree order from cached rows, after making sure the node and label caches exist.
    /// </summary>
    private void RenderTree()
    {
        if (RowsPanel == null)
            return;

        RowsPanel.Children.Clear();

        if (ItemsSource == null)
            return;

        EnsureNodeCaches();

        foreach (var node in ItemsSource)
        {
            AddNode(node, depth: 0);
        }

        // Each row draws only a top border, so a final one-pixel line closes the last row when any
        // row was added.
        if (RowsPanel.Children.Count > 0)
        {
            RowsPanel.Children.Add(CreateClosingLine());
        }
    }

    /// <summary>
    /// Adds the node's row and then recurses into its children only when the node's key is in the
    /// expanded set, so collapsed subtrees get no rows.
    /// </summary>
    private void AddNode(TreeNodeReadDto? node, int depth)
    {
        if (node == null)
            return;

        RowsPanel.Children.Add(GetOrCreateRow(node, depth).Root);

        if (!_expandedNodeKeys.Contains(GetNodeKey(node)) || node.Children == null)
            return;

        foreach (var child in node.Children)
        {
            AddNode(child, depth + 1);
        }
    }

    /// <summary>
    /// UpdateRow runs for cached rows too, which refreshes the chevron glyph, label and selection
    /// on every render.
    /// </summary>
    private ProjectTreeRow GetOrCreateRow(TreeNodeReadDto node, int depth)
    {
        var key = GetNodeKey(node);
        if (!_rowByNodeKey.TryGetValue(key, out var row))
        {
            row = CreateRow(node, depth);
            _rowByNodeKey[key] = row;
        }

        UpdateRow(row, node);
        return row;
    }

    private ProjectTreeRow CreateRow(TreeNodeReadDto node, int depth)
    {
        var root = new Border
        {
            BorderBrush = GetBrush("ThemeBackground1BorderBrush"),
            BorderThickness = new Thickness(0, 1, 0, 0),
            MinHeight = 54,
            HorizontalAlignment = HorizontalAlignment.Stretch
        };

        var content = new Grid
        {
            Padding = new Thickness(0, 6, 0, 6),
            ColumnSpacing = 8,
            HorizontalAlignment = HorizontalAlignment.Stretch
        };
        // The first column holds the indent and the chevron, for example 32 + 2 * 28 = 88 pixels
        // at depth 2. The chevron box is 32 wide and right-aligned, so it sits at the right edge
        // of this column.
        content.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32 + depth * 28) });
        content.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        content.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var chevron = CreateChevronElement(node, depth, out var chevronIcon);
        Grid.SetColumn(chevron, 0);
        content.Children.Add(chevron);

        var tile = CreateTile(node);
        Grid.SetColumn(tile, 1);
        content.Children.Add(tile);

        var check = CreateCheckElement(node, out var checkMark, out var checkGlyph);
        Grid.SetColumn(check, 2);
        content.Children.Add(check);

        root.Child = content;

        return new ProjectTreeRow
        {
            Root = root,
            ChevronIcon = chevronIcon,
            Tile = tile,
            CheckMark = checkMark,
            CheckGlyph = checkGlyph
        };
    }

    private void UpdateRow(ProjectTreeRow row, TreeNodeReadDto node)
    {
        var hasChildren = HasChildren(node);
        // Leaf nodes keep the chevron column for indentation but hide the icon. The glyph shows
        // one symbol when expanded and another when collapsed.
        row.ChevronIcon.Visibility = hasChildren ? Visibility.Visible : Visibility.Collapsed;
        row.ChevronIcon.Glyph = _expandedNodeKeys.Contains(GetNodeKey(node)) ? "\uE70D" : "\uE76C";

        row.Tile.Image = GetNodeImage(node);
        row.Tile.Label = GetNodeLabel(node);
        row.Tile.Title = node.Name;
        AutomationProperties.SetAutomationId(row.Tile, node.RefId);

        UpdateRowSelectionState(row, node);
    }

    private void UpdateRowSelectionState(ProjectTreeRow row, TreeNodeReadDto node)
    {
        // Selected nodes get a full-opacity header and a highlight, and unselected ones are
        // slightly dimmed.
        row.Tile.HeaderOpacity = node.IsSelected ? 1.0 : 0.85;
        row.Tile.Highlight = node.IsSelected;
        UpdateCheckMark(row.CheckMark, row.CheckGlyph, node.IsSelected);
    }

    private FrameworkElement CreateChevronElement(TreeNodeReadDto node, int depth, out FontIcon icon)
    {
        var grid = new Grid
        {
            Width = 32,
            Height = 40,
            Background = new SolidColorBrush(Colors.Transparent),
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center
        };

        icon = new FontIcon
        {
            Glyph = _expandedNodeKeys.Contains(GetNodeKey(node)) ? "\uE70D" : "\uE76C",
            FontSize = 12,
            Opacity = 0.8,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        grid.Children.Add(icon);
        // The handler captures the node and the depth from creation. The depth decides whether
        // expanding also collapses the other roots.
        grid.Tapped += (_, _) => ToggleExpanded(node, depth);

        return grid;
    }

    private TileDisplayControl CreateTile(TreeNodeReadDto node)
    {
        var tile = new TileDisplayControl
        {
            Theme = TileDisplayTheme.Transparent,
            BorderThickness = new Thickness(0),
            Padding = new Thickness(0),
            FontSize = 18
        };
        tile.HeaderOpacity = node.IsSelected ? 1.0 : 0.85;
        tile.DescriptionOpacity = 0.7;
        tile.Highlight = node.IsSelected;
        tile.Image = GetNodeImage(node);
        tile.Label = GetNodeLabel(node);
        tile.MinTitleHeight = 40;
        tile.ShowImageInTitle = true;
        tile.Title = node.Name;
        AutomationProperties.SetAutomationId(tile, node.RefId);
        // Clicking the tile and tapping the check area both go through ToggleSelection.
        tile.Click += (_, _) => ToggleSelection(node);

        return tile;
    }

    private FrameworkElement CreateCheckElement(TreeNodeReadDto node, out Border checkMark, out FontIcon checkGlyph)
    {
        var grid = new Grid
        {
            Width = 32,
            Height = 40,
            Background = new SolidColorBrush(Colors.Transparent),
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center
        };

        checkMark = CreateCheckMark(node.IsSelected, out checkGlyph);
        grid.Children.Add(checkMark);
        grid.Tapped += (_, _) => ToggleSelection(node);
        return grid;
    }

    private Border CreateCheckMark(bool isSelected, out FontIcon checkGlyph)
    {
        checkGlyph = new FontIcon
        {
            Glyph = "\uE73E",
            FontFamily = new FontFamily("Segoe MDL2 Assets"),
            FontSize = 12,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };

        var border = new Border
        {
            Width = 22,
            Height = 22,
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(5),
            Child = checkGlyph,
            UseLayoutRounding = true
        };

        // Applies the initial colors; later changes reuse the same border and glyph through
        // UpdateRowSelectionState.
        UpdateCheckMark(border, checkGlyph, isSelected);
        return border;
    }

    /// <summary>
    /// A selected check uses the accent brush for both border and fill. An unselected check uses
    /// the inactive border and a themed background, or transparent when that resource is missing.
    /// The glyph's foreground falls back through three resource keys and is visible only when
    /// selected.
    /// </summary>
    private void UpdateCheckMark(Border border, FontIcon checkGlyph, bool isSelected)
    {
        var accentBrush = GetAccentBrush();
        border.BorderBrush = isSelected
            ? accentBrush
            : GetInactiveCheckBorderBrush();
        border.Background = isSelected
            ? accentBrush
            : GetBrush("ProjectsTreeViewCheckBackgroundBrush") ?? new SolidColorBrush(Colors.Transparent);
        checkGlyph.Foreground = GetBrush("TextOnAccentFillColorPrimaryBrush")
            ?? GetBrush("AccentButtonForeground")
            ?? GetBrush("TextFillColorPrimaryBrush");
        checkGlyph.Visibility = isSelected ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Can return null when neither accent resource is found.
    /// </summary>
    private Brush? GetAccentBrush()
        => GetBrush("ThemeSystemAccentColorBrush") ?? GetBrush("SystemControlHighlightAccentBrush");

    /// <summary>
    /// Prefers a dedicated resource. Otherwise it copies the primary text color into a new brush
    /// with 0.70 opacity on dark and 0.55 on light, so the shared resource brush is left unchanged.
    /// If that is missing too, it uses white or black.
    /// </summary>
    private Brush GetInactiveCheckBorderBrush()
    {
        var customBrush = GetBrush("ProjectsTreeViewCheckBorderBrush");
        if (customBrush != null)
            return customBrush;

        if (GetBrush("TextFillColorPrimaryBrush") is SolidColorBrush textBrush)
        {
            var fallbackBrush = new SolidColorBrush(textBrush.Color)
            {
                Opacity = IsDarkTheme() ? 0.70 : 0.55
            };
            return fallbackBrush;
        }

        return new SolidColorBrush(IsDarkTheme() ? Colors.White : Colors.Black)
        {
            Opacity = IsDarkTheme() ? 0.70 : 0.55
        };
    }

    /// <summary>
    /// A Default element theme defers to the application's requested theme.
    /// </summary>
    private bool IsDarkTheme()
    {
        return ActualTheme == ElementTheme.Dark
            || (ActualTheme == ElementTheme.Default
                && Application.Current.RequestedTheme == ApplicationTheme.Dark);
    }

    private UIElement CreateClosingLine()
    {
        return new Border
        {
            BorderBrush = GetBrush("ThemeBackground1BorderBrush"),
            BorderThickness = new Thickness(0, 1, 0, 0),
            Height = 1,
            HorizontalAlignment = HorizontalAlignment.Stretch
        };
    }

    /// <summary>
    /// Collapses each root subtree except the one being opened, so that root's own expanded
    /// descendants stay open.
    /// </summary>
    private void CollapseOtherRootNodes(TreeNodeReadDto? expandedNode)
    {
        if (ItemsSource == null)
            return;

        // Keep only the currently opened root subtree expanded.
        foreach (var rootNode in ItemsSource)
        {
            if (IsSameNode(rootNode, expandedNode))
                continue;

            RemoveExpandedSubtree(rootNode);
        }
    }

    private void RemoveExpandedSubtree(TreeNodeReadDto? node)
    {
        if (node == null)
            return;

        _expandedNodeKeys.Remove(GetNodeKey(node));

        if (node.Children == null)
            return;

        foreach (var child in node.Children)
        {
            RemoveExpandedSubtree(child);
        }
    }

    /// <summary>
    /// On the first run after invalidation it visits every cached node. Later runs visit only the
    /// symmetric difference of the old and new key sets. For example, old {A, B} and new {B, C}
    /// give {A, C}: A is cleared, C is set, and B is untouched. Keys missing from the node cache
    /// are skipped, and rows are updated only if they were already created.
    /// </summary>
    private void SyncSelectionFlags(IReadOnlyCollection<TreeNodeReadDto> selectedLogicalItems)
    {
        EnsureNodeCaches();

        var desiredKeys = new HashSet<string>(
            (selectedLogicalItems ?? Array.Empty<TreeNodeReadDto>()).Select(GetNodeKey),
            StringComparer.Ordinal);

        var changedKeys = _selectionFlagsInitialized
            ? new HashSet<string>(_selectedLogicalNodeKeys, StringComparer.Ordinal)
            : new HashSet<string>(_nodeByNodeKey.Keys, StringComparer.Ordinal);

        if (_selectionFlagsInitialized)
            changedKeys.SymmetricExceptWith(desiredKeys);

        foreach (var key in changedKeys)
        {
            if (!_nodeByNodeKey.TryGetValue(key, out var node))
                continue;

            node.IsSelected = desiredKeys.Contains(key);

            if (_rowByNodeKey.TryGetValue(key, out var row))
                UpdateRowSelectionState(row, node);
        }

        _selectedLogicalNodeKeys = desiredKeys;
        _selectionFlagsInitialized = true;
    }

    /// <summary>
    /// Lazily yields the nodes in pre-order, parent before children, skipping null entries.
    /// </summary>
    private static IEnumerable<TreeNodeReadDto> EnumerateTree(IEnumerable<TreeNodeReadDto>? nodes)
    {
        if (nodes == null)
            yield break;

        foreach (var node in nodes)
        {
            if (node == null)
                continue;

            yield return node;

            foreach (var child in EnumerateTree(node.Children))
            {
                yield return child;
            }
        }
    }

    private static void CollectSubtree(TreeNodeReadDto? node, IList<TreeNodeReadDto> acc, ISet<string> accKeys)
    {
        // ISet.Add returns false for a key already collected, and returning there also stops the
        // descent, so a subtree reached twice is listed once.
        if (node == null || !accKeys.Add(GetNodeKey(node)))
            return;

        acc.Add(node);

        if (node.Children == null)
            return;

        foreach (var child in node.Children)
        {
            CollectSubtree(child, acc, accKeys);
        }
    }

    /// <summary>
    /// A depth-first search that is true when the target is the parent itself or any descendant of
    /// it, using IsSameNode for each comparison.
    /// </summary>
    private static bool ContainsNode(TreeNodeReadDto? parent, TreeNodeReadDto? target)
    {
        if (parent == null || target == null)
            return false;

        if (IsSameNode(parent, target))
            return true;

        if (parent.Children == null)
            return false;

        foreach (var child in parent.Children)
        {
            if (ContainsNode(child, target))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Null nodes and null children compare as not greater than zero, so both give false.
    /// </summary>
    private static bool HasChildren(TreeNodeReadDto? node) => node?.Children?.Count > 0;

    private static string GetNodeImage(TreeNodeReadDto? node)
    {
        // Everything that is not a BoltConnection, including a null node, gets the folder image.
        if (node?.RefType != BRALEREX.ElneRa.Http.Structure.RefTypes.BoltConnection)
            return "folder-icon.svg";

        return "bolt-icon.svg";
    }

    private void InvalidateNodeCaches()
    {
        // Expansion is cleared too, so a new source always starts fully collapsed.
        _expandedNodeKeys.Clear();
        _rowByNodeKey.Clear();
        _nodeByNodeKey.Clear();
        _labelByNodeKey.Clear();
        _selectedLogicalNodeKeys.Clear();
        _selectionFlagsInitialized = false;
    }

    private void EnsureNodeCaches()
    {
        // If ItemsSource holds only null nodes, the label map stays empty and this rebuild is
        // attempted again on each call.
        if (_labelByNodeKey.Count > 0 || ItemsSource == null)
            return;

        foreach (var node in ItemsSource)
        {
            BuildNodeCaches(node);
        }
    }

    /// <summary>
    /// Post-order walk that fills the node and label maps and returns the number of BoltConnection
    /// nodes in the subtree, counting the node itself. For example, a folder with two connection
    /// children and a subfolder holding one connection gets 3.
    /// </summary>
    private int BuildNodeCaches(TreeNodeReadDto? node)
    {
        if (node == null)
            return 0;

        var boltConnectionCount = node.RefType == BRALEREX.ElneRa.Http.Structure.RefTypes.BoltConnection ? 1 : 0;
        foreach (var child in node.Children ?? Array.Empty<TreeNodeReadDto>())
        {
            boltConnectionCount += BuildNodeCaches(child);
        }

        var key = GetNodeKey(node);
        _nodeByNodeKey[key] = node;
        _labelByNodeKey[key] = CreateNodeLabel(node, boltConnectionCount);
        return boltConnectionCount;
    }

    private string GetNodeLabel(TreeNodeReadDto? node)
    {
        EnsureNodeCaches();
        // Nodes not found in the cache get a label computed with a count of zero.
        return _labelByNodeKey.TryGetValue(GetNodeKey(node), out var label) ? label : CreateNodeLabel(node, 0);
    }

    private static string CreateNodeLabel(TreeNodeReadDto? node, int boltConnectionCount)
    {
        if (node == null)
            return string.Empty;

        // A BoltConnection node is labelled with the count of its direct children. Other nodes use
        // the connection count from their subtree, and a count of zero gives an empty label.
        if (node.RefType == BRALEREX.ElneRa.Http.Structure.RefTypes.BoltConnection)
        {
            var boltCount = node.Children?.Count ?? 0;
            return boltCount <= 0 ? string.Empty : FormatCount(boltCount, Strings.project_tree_bolt_count_x, Strings.project_tree_bolts_count_x);
        }

        return boltConnectionCount <= 0
            ? string.Empty
            : FormatCount(boltConnectionCount, Strings.project_tree_bolt_connection_count_x, Strings.project_tree_bolt_connections_count_x);
    }

    private static string FormatCount(int count, string singularFormat, string pluralFormat)
    {
        // Uses the singular format only for exactly 1, so 0 would use the plural format, though
        // callers pass only positive counts.
        return string.Format(count == 1 ? singularFormat : pluralFormat, count);
    }

    /// <summary>
    /// Uses RefId when it is not blank and falls back to the object's hash code as text. A null
    /// node yields an empty key.
    /// </summary>
    private static string GetNodeKey(TreeNodeReadDto? node)
    {
        if (!string.IsNullOrWhiteSpace(node?.RefId))
            return node.RefId;

        return node?.GetHashCode().ToString() ?? string.Empty;
    }

    private static bool IsSameNode(TreeNodeReadDto? left, TreeNodeReadDto? right)
    {
        if (left == null || right == null)
            return false;

        // Compares RefIds only when both are present and otherwise falls back to reference
        // identity.
        if (!string.IsNullOrWhiteSpace(left.RefId) && !string.IsNullOrWhiteSpace(right.RefId))
            return string.Equals(left.RefId, right.RefId, StringComparison.Ordinal);

        return ReferenceEquals(left, right);
    }

    /// <summary>
    /// Looks in the control's own resources first and then in the application's. It returns null
    /// when the key is blank, missing, or not a Brush.
    /// </summary>
    private Brush? GetBrush(string? resourceKey)
    {
        if (string.IsNullOrWhiteSpace(resourceKey))
            return null;

        if (Resources?.TryGetValue(resourceKey, out var localResource) == true
            && localResource is Brush localBrush)
        {
            return localBrush;
        }

        if (Application.Current?.Resources?.TryGetValue(resourceKey, out var sharedResource) == true
            && sharedResource is Brush appBrush)
        {
            return appBrush;
        }

        return null;
    }

    /// <summary>
    /// Keeps the elements that UpdateRow and UpdateRowSelectionState change after the row has been
    /// built.
    /// </summary>
    private sealed class ProjectTreeRow
    {
        public required Border Root { get; init; }
        public required FontIcon ChevronIcon { get; init; }
        public required TileDisplayControl Tile { get; init; }
        public required Border CheckMark { get; init; }
        public required FontIcon CheckGlyph { get; init; }
    }
}
