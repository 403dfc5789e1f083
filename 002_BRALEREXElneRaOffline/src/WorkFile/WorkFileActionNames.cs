/*
 * Converts ActionEnum values to and from wire names: an EnumMember attribute value takes
 * precedence, otherwise the member name with its first letter lowercased is used.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.Offline.WorkFile;

public static class WorkFileActionNames
{
    public static string ToWireString(ActionEnum action)
    {
        // Enum.GetName returns null for a value with no named member, such as a cast integer,
        // which becomes ArgumentOutOfRangeException.
        var actionName = Enum.GetName(action) 
                         ?? throw new ArgumentOutOfRangeException(nameof(action), action, null);

        return typeof(ActionEnum).GetField(actionName)
                   ?.GetCustomAttribute<EnumMemberAttribute>()
                   ?.Value
               ?? ToLowerCamelCase(actionName);
    }

    public static bool TryParse(string? value, out ActionEnum action)
    {
        action = default;

        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        // Either the member name or its wire name is accepted, ignoring case; the first match in
        // Enum.GetValues order wins.
        foreach (var candidate in Enum.GetValues<ActionEnum>())
        {
            if (string.Equals(value, candidate.ToString(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, ToWireString(candidate), StringComparison.OrdinalIgnoreCase))
            {
                action = candidate;
                return true;
            }
        }

        return false;
    }

    private static string ToLowerCamelCase(string value)
    {
        return string.IsNullOrEmpty(value)
            ? value
            : char.ToLowerInvariant(value[0]) + value[1..];
    }
}
