/*
 * Returns the Output of the first Mappings entry matching the bound value, or Default when none
 * matches or the value is null.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRALEREX.ElneRa.Components.Converters;

public class ValueMappingConverter : IValueConverter
{
  public IList<MappingItem> Mappings { get; } = [];

  public object Default { get; set; }
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value != null)
    {
      var key = value.ToString();
      // Keys are compared by their ToString text, so an int 1 matches an Input of "1". When inputs
      // repeat, the first entry wins.
      var map = Mappings.FirstOrDefault(m => m.Input?.ToString() == key);

      if (map != null)
      {
        return map.Output;
      }
    }

    return Default;
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}

/// <summary>
/// One entry of the mapping list, matched through the text of Input.
/// </summary>
public class MappingItem
{
  public object Input { get; set; }
  public object Output { get; set; }
}
