using System.Reflection;

namespace BRALEREX.ElneRa.Shared.Helpers;

/// <summary>
/// Copies values between models by property name, so a flow model and the view model of a page
/// can hand over what they have in common without a mapping per pair.
/// </summary>
public static class AutoMapper
{
    /// <summary>
    /// Every readable public property of source is copied to the writable public property of
    /// target with the same name, when target can hold the value. Null values are skipped, so
    /// target keeps what source leaves unset. An enum value goes to an enum of another type by its
    /// member name: each API area declares its own BoltDiameter, Material and BoltType, and a
    /// page's view model may use another area's than the flow model it hands over to.
    /// </summary>
    public static void MapMerge(object target, object? source)
    {
        ArgumentNullException.ThrowIfNull(target);
        if (source is null)
        {
            return;
        }

        var targetProperties = WritableProperties(target.GetType());
        foreach (var sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!sourceProperty.CanRead || sourceProperty.GetIndexParameters().Length > 0)
            {
                continue;
            }
            if (!targetProperties.TryGetValue(sourceProperty.Name, out var targetProperty))
            {
                continue;
            }

            var value = sourceProperty.GetValue(source);
            if (value is not null && targetProperty.PropertyType.IsInstanceOfType(value))
            {
                targetProperty.SetValue(target, value);
            }
            else if (value is Enum && (Nullable.GetUnderlyingType(targetProperty.PropertyType) ?? targetProperty.PropertyType) is { IsEnum: true } enumType
                && Enum.IsDefined(enumType, value.ToString()))
            {
                targetProperty.SetValue(target, Enum.Parse(enumType, value.ToString()));
            }
        }
    }

    /// <summary>
    /// Sets every writable public property of target back to its type's default: null, 0 or false.
    /// </summary>
    public static void Reset(object target)
    {
        ArgumentNullException.ThrowIfNull(target);
        foreach (var property in WritableProperties(target.GetType()).Values)
        {
            var type = property.PropertyType;
            property.SetValue(target, type.IsValueType && Nullable.GetUnderlyingType(type) is null
                ? Activator.CreateInstance(type)
                : null);
        }
    }

    private static Dictionary<string, PropertyInfo> WritableProperties(Type type)
    {
        var properties = new Dictionary<string, PropertyInfo>(StringComparer.Ordinal);
        foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // A property hidden by a derived one appears twice; the first, most derived, wins.
            if (property.SetMethod is { IsPublic: true } && property.GetIndexParameters().Length == 0)
            {
                properties.TryAdd(property.Name, property);
            }
        }
        return properties;
    }
}
