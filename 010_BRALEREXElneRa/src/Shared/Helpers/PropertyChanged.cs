using System.Globalization;
using System.Reflection;

namespace BRALEREX.ElneRa.Shared.Helpers;

public static class PropertyChanged
{
    /// <summary>
    /// The current value of the named public property as text in the current culture, as a
    /// property-changed handler needs it; null when there is no such property or its value is
    /// null.
    /// </summary>
    public static string? GetPropertyChangedValue(object source, string propertyName)
    {
        ArgumentNullException.ThrowIfNull(source);
        var property = source.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        return property is null ? null : Convert.ToString(property.GetValue(source), CultureInfo.CurrentCulture);
    }
}
