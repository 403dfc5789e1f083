/*
 * Decides whether a value holds more items than a given minimum. GetMinimumCount turns a converter
 * parameter into that minimum, and HasMoreThan compares the value against it. HasMoreThan first
 * asks TryGetCount for a ready-made count and enumerates the value only when no count is found.
 * Null, strings and non-enumerable values never count as more.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace BRALEREX.ElneRa.Components.Converters;

internal static class ListVisibilityHelper
{
  /// <summary>
  /// A null parameter gives 0; anything else is parsed from its ToString text, so a parameter of
  /// "abc" makes int.Parse throw.
  /// </summary>
  public static int GetMinimumCount(object? parameter)
  {
    if (parameter == null)
    {
      return 0;
    }

    return int.Parse(parameter.ToString()!);
  }

  public static bool HasMoreThan(object? value, int minimumCount)
  {
    if (value is null)
    {
      return false;
    }

    // Strings are rejected before the count checks so their characters are never counted as items.
    if (value is string)
    {
      return false;
    }

    if (TryGetCount(value, out int count))
    {
      return count > minimumCount;
    }

    // Enumeration stops at the first element past the minimum: minimumCount 2 gives countRemaining
    // 3, so the third MoveNext returns true.
    if (value is IEnumerable enumerable)
    {
      // Count elements until more than minimumCount
      int countRemaining = minimumCount + 1;
      if (countRemaining <= 0)
      {
        // For cases where minimumCount is negative
        return true;
      }

      IEnumerator enumerator = enumerable.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          countRemaining--;
          if (countRemaining == 0)
          {
            return true;
          }
        }

        return false;
      }
      finally
      {
        (enumerator as System.IDisposable)?.Dispose();
      }
    }

    return false;
  }

  /// <summary>
  /// Tries count sources in a fixed order: ICollection, ICollection&lt;T&gt;,
  /// IReadOnlyCollection&lt;T&gt;, a public Count property, then a public Size property. The first
  /// that succeeds wins, and count is 0 when all fail.
  /// </summary>
  private static bool TryGetCount(object value, out int count)
  {
    if (value is ICollection collection)
    {
      count = collection.Count;
      return true;
    }

    if (TryGetGenericCollectionCount(value, typeof(System.Collections.Generic.ICollection<>), out count))
    {
      return true;
    }

    if (TryGetGenericCollectionCount(value, typeof(IReadOnlyCollection<>), out count))
    {
      return true;
    }

    if (TryGetNumericProperty(value, "Count", out count))
    {
      return true;
    }

    if (TryGetNumericProperty(value, "Size", out count))
    {
      return true;
    }

    count = 0;
    return false;
  }

  /// <summary>
  /// Finds a closed form of the given open generic interface on the runtime type and reads Count
  /// through that interface's property, which also reaches an explicitly implemented Count.
  /// </summary>
  private static bool TryGetGenericCollectionCount(object value, System.Type collectionType, out int count)
  {
    System.Type[] interfaces = value.GetType().GetInterfaces();
    for (int i = 0; i < interfaces.Length; i++)
    {
      System.Type type = interfaces[i];
      if (!type.IsGenericType || type.GetGenericTypeDefinition() != collectionType)
      {
        continue;
      }

      PropertyInfo? countProperty = type.GetProperty("Count", BindingFlags.Instance | BindingFlags.Public);
      if (countProperty is not null)
      {
        count = (int)countProperty.GetValue(value)!;
        return true;
      }
    }

    count = 0;
    return false;
  }

  /// <summary>
  /// Accepts an int, or a uint, long or ulong no greater than int.MaxValue; any other property
  /// type, such as double or short, is rejected.
  /// </summary>
  private static bool TryGetNumericProperty(object value, string propertyName, out int count)
  {
    PropertyInfo? property = value.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
    if (property is null)
    {
      count = 0;
      return false;
    }

    object propertyValue = property.GetValue(value)!;
    switch (propertyValue)
    {
      case int intValue:
        count = intValue;
        return true;
      case uint uintValue when uintValue <= int.MaxValue:
        count = (int)uintValue;
        return true;
      case long longValue when longValue <= int.MaxValue:
        count = (int)longValue;
        return true;
      case ulong ulongValue when ulongValue <= int.MaxValue:
        count = (int)ulongValue;
        return true;
      default:
        count = 0;
        return false;
    }
  }
}
