using Microsoft.UI.Xaml.Data;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

/// <summary>
/// True when the list is null or holds no more items than the parameter (0 when none is given),
/// so an "empty list" message can be loaded in its place.
/// </summary>
public class InvertedListToBoolConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    return !ListVisibilityHelper.HasMoreThan(value, ListVisibilityHelper.GetMinimumCount(parameter));
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotSupportedException();
  }
}
