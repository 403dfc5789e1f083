using System.ComponentModel;
using System.Reflection;

namespace BRALEREX.ElneRa.Shared.Helpers;

public static class Enums
{
    /// <summary>
    /// The member whose name, or else whose [Description], equals the given text exactly. Throws
    /// when no member matches, as Enum.Parse does.
    /// </summary>
    public static T GetEnumValueFromNameOrDescription<T>(string nameOrDescription) where T : struct, Enum
    {
        if (Enum.TryParse<T>(nameOrDescription, ignoreCase: false, out var byName) && Enum.IsDefined(byName))
        {
            return byName;
        }

        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (field.GetCustomAttribute<DescriptionAttribute>()?.Description == nameOrDescription)
            {
                return (T)field.GetValue(null)!;
            }
        }

        throw new ArgumentException($"'{nameOrDescription}' is neither a name nor a description of {typeof(T).Name}.", nameof(nameOrDescription));
    }
}
