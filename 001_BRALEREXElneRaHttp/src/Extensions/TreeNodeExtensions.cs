/*
 * Walks a tree of directory nodes depth-first, parent before children, skipping null nodes and
 * null child lists; each node's path is the Names from the root down to it. FindNode returns the
 * first node whose RefId matches, FindNodeAndPathSegments also returns that node's path, and
 * GetAlNodesAndPathSegments lazily yields every node with its path.
 */
using BRALEREX.ElneRa.Http.Structure;

namespace BRALEREX.ElneRa.Http.Extensions;

public static class TreeNodeExtensions
{
    public static TreeNodeReadDto? FindNode(
        this ICollection<TreeNodeReadDto>? list,
        string directoryId)
    {
        if (list is null) return null;

        foreach (var node in list)
        {
            if (node is null) continue;

            // A parent is checked before its children, so a match higher up wins over a duplicate
            // RefId deeper down.
            if (node.RefId == directoryId)
                return node;

            var found = FindNode(node.Children, directoryId);
            if (found is not null)
                return found;
        }

        return null;
    }
    
    public static (bool isFound, TreeNodeReadDto? directory, string[]? pathSegments) FindNodeAndPathSegments(
        this ICollection<TreeNodeReadDto>? list,
        string directoryId,
        string[]? parentPathSegments = null)
    {
        if (list is null) return (false, null, null);

        foreach (var node in list)
        {
            if (node is null)
                continue;

            var pathSegments = BuildPathSegments(parentPathSegments, node.Name);

            if (node.RefId == directoryId)
                return (true, node, pathSegments);

            var found = FindNodeAndPathSegments(node.Children, directoryId, pathSegments);
            if (found.directory is not null)
                return found;
        }

        return (false, null, null);
    }
    
    public static IEnumerable<(TreeNodeReadDto node, string[] pathSegments)> GetAlNodesAndPathSegments(
        this ICollection<TreeNodeReadDto>? list,
        string[]? parentPathSegments = null)
    {
        if (list is null)
            yield break;

        foreach (var node in list)
        {
            if (node is null)
                continue;

            var pathSegments = BuildPathSegments(parentPathSegments, node.Name);
            // The parent is yielded before its descendants, and recursion only runs as the caller
            // keeps enumerating.
            yield return (node, pathSegments);

            foreach (var child in GetAlNodesAndPathSegments(node.Children, pathSegments))
            {
                yield return child;
            }
        }
    }
    
    private static string[] BuildPathSegments(IEnumerable<string>? parentPathSegments, string currentSegment)
    {
        // Null or blank names are dropped, so a path can be shorter than the depth: parent ["A"]
        // with name " " gives ["A"], and with "B" gives ["A","B"].
        return (parentPathSegments ?? [])
            .Append(currentSegment)
            .Where(segment => !string.IsNullOrWhiteSpace(segment))
            .ToArray();
    }

}
