/*
 * Formats a time value as local HH:mm:ss text, with "-" for null, an unparsable string or an
 * unsupported type.
 */
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Converters;

public class TimeDisplayConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, string language)
  {
    if (value is null)
    {
      return "-";
    }

    if (value is string s)
    {
      // A string without an offset is read as UTC and then shifted to local time, so the DateTime
      // parse below runs only when this parse fails.
      if (DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.RoundtripKind, out var dto))
      {
        return dto.ToLocalTime().ToString("HH:mm:ss", CultureInfo.InvariantCulture);
      }

      if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dt))
      {
        var local = dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
        return local.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
      }

      return "-";
    }

    if (value is DateTimeOffset offset)
    {
      return offset.ToLocalTime().ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    if (value is DateTime dateTime)
    {
      // Only a Utc DateTime is shifted; Local and Unspecified values are shown as they are.
      var local = dateTime.Kind == DateTimeKind.Utc ? dateTime.ToLocalTime() : dateTime;
      return local.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    return "-";
  }

  public object ConvertBack(object value, Type targetType, object parameter, string language)
  {
    throw new NotImplementedException();
  }
}
