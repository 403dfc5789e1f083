/*
 * Event data for a tree selection change, carrying two read-only node lists: the selected items
 * and the selected logical items.
 */
using BRALEREX.ElneRa.Http.Structure;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed class ProjectsTreeViewSelectionChangedEventArgs(
    IReadOnlyList<TreeNodeReadDto> selectedItems,
    IReadOnlyList<TreeNodeReadDto> selectedLogicalItems) : EventArgs
{
    public IReadOnlyList<TreeNodeReadDto> SelectedItems { get; } = selectedItems;
    public IReadOnlyList<TreeNodeReadDto> SelectedLogicalItems { get; } = selectedLogicalItems;
}
