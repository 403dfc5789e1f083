using Microsoft.UI.Xaml.Data;
using System;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters;

public class StringToTypeConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value is not string typeName)
    {
      return null;
    }

    // If the typeName contains a comma it's already an assembly-qualified name
    if (typeName.Contains(","))
    {
      return Type.GetType(typeName, throwOnError: false, ignoreCase: true);
    }

    // Try to resolve the type from currently loaded assemblies
    var type = AppDomain.CurrentDomain.GetAssemblies()
      .Select(a => a.GetType(typeName, throwOnError: false, ignoreCase: true))
      .FirstOrDefault(t => t != null);

    if (type != null)
    {
      return type;
    }

    // Try common assemblies - start by splitting the type name to derive possible assembly names
    var segments = typeName.Split('.');
    // Tries ever shorter namespace prefixes as the assembly name, e.g. "A.B.C" tries "A.B" then
    // "A".
    for (int i = segments.Length - 1; i > 0; i--)
    {
      var possibleAssembly = string.Join(".", segments.Take(i));
      var asmQualifiedName = $"{typeName}, {possibleAssembly}";
      var resolved = Type.GetType(asmQualifiedName, throwOnError: false, ignoreCase: true);
      if (resolved != null)
      {
        return resolved;
      }
    }

    // Fallback to simple Type.GetType
    return Type.GetType(typeName, throwOnError: false, ignoreCase: true);
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
