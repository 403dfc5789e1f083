/*
 * Code-behind for a page where the user picks bolt connections from a project tree. On load it
 * awaits the view model's initialization. On each tree selection change it keeps only the
 * bolt-connection items, finds the root nodes that contain them, and writes both lists plus a
 * summary text to the view model. It then re-evaluates the next command. The tree walk is
 * depth-first and shares one path list of ancestors, so each matching node gets details relative
 * to its root.
 */
using ElneRa.WinUI.Services;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElneRa.WinUI.Views.Project;

public sealed partial class SelectProjectPage : BasePageClass
{
    public SelectProjectPage()
    {
        this.InitializeComponent();
        this.Loaded += SelectProjectPage_Loaded;
    }

    private async void SelectProjectPage_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    private void ProjectsTreeView_SelectionChanged(object sender, ProjectsTreeViewSelectionChangedEventArgs args)
    {
        var selectedBolts = args.SelectedLogicalItems
                .Where(x => x.RefType == RefTypes.BoltConnection)
                .ToList();

        // Ordinal comparison makes ids match only when their characters are exactly equal, and
        // duplicate ids collapse into one entry.
        var selectedBoltConnectionIds = new HashSet<string>(
            selectedBolts.Select(x => x.RefId),
            StringComparer.Ordinal);

        var selectedProjectDetails = CreateSelectedProjectDetails(selectedBoltConnectionIds);

        ViewModel.SelectedHardwareCollections = selectedBolts;
        ViewModel.SelectedProjectCollections = selectedProjectDetails;
        // For example, selected bolts named A and B give "A, B", while no selection shows the
        // localized prompt.
        ViewModel.SelectedHardwareCollectionText = ViewModel.SelectedHardwareCollections.Count > 0
            ? string.Join(", ", ViewModel.SelectedHardwareCollections.Select(x => x.Name))
            : Strings.select_project_collection;

        // This call comes after the properties are set, so the command re-checks its state against
        // the new selection.
        ViewModel.NextCommand.NotifyCanExecuteChanged();
    }

    private List<TreeNodeReadDto> CreateSelectedProjectDetails(ISet<string> selectedBoltConnectionIds)
    {
        var selectedDetails = new List<TreeNodeReadDto>();

        if (selectedBoltConnectionIds.Count == 0)
        {
            return selectedDetails;
        }

        // A null collection is treated as empty, and each root starts with a fresh path list.
        foreach (var rootNode in ViewModel.HardwareCollections ?? [])
        {
            var hasSelectedDescendants = PopulateSelectedNodeDetails(
                rootNode,
                rootNode,
                selectedBoltConnectionIds,
                new List<TreeNodeReadDto>());

            if (hasSelectedDescendants)
            {
                selectedDetails.Add(rootNode);
            }
        }

        return selectedDetails;
    }

    private static bool PopulateSelectedNodeDetails(
        TreeNodeReadDto? node,
        TreeNodeReadDto root,
        ISet<string> selectedBoltConnectionIds,
        List<TreeNodeReadDto> path)
    {
        if (node == null)
        {
            return false;
        }

        // The path holds the nodes from the root down to and including this node while its subtree
        // is visited.
        path.Add(node);

        var hasSelectedDescendants = false;
        if (node.RefType == RefTypes.BoltConnection && selectedBoltConnectionIds.Contains(node.RefId))
        {
            ApplySelectedNodeDetails(node, root, path);
            hasSelectedDescendants = true;
        }

        // There is no early exit, so every matching node in the subtree gets its details applied.
        foreach (var child in node.Children ?? [])
        {
            if (PopulateSelectedNodeDetails(child, root, selectedBoltConnectionIds, path))
            {
                hasSelectedDescendants = true;
            }
        }

        // Popping this node here stops sibling subtrees from seeing it in their path.
        path.RemoveAt(path.Count - 1);

        return hasSelectedDescendants;
    }

    private static void ApplySelectedNodeDetails(TreeNodeReadDto node, TreeNodeReadDto root, IReadOnlyList<TreeNodeReadDto> path)
    {
        node.ApplyTreePathDetails(root, path);
    }
}
