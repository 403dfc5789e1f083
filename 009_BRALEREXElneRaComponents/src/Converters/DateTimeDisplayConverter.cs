/*
 * Renders dates as day/month/year text, optionally with 24-hour time, and parses date-only text
 * back. Both directions use the culture of the first Windows user-profile language, falling back
 * to en-US. Convert accepts strings, DateTimeOffset and DateTime, shifting UTC values to local
 * time before formatting; unrecognized or null input yields an empty string.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;
using System.Linq;
using Windows.System.UserProfile;

namespace BRALEREX.ElneRa.Components.Converters;

public class DateTimeDisplayConverter : IValueConverter
{
    private static CultureInfo GetWindowsCulture()
    {

        var language = GlobalizationPreferences.Languages.FirstOrDefault() ?? "en-US";
        return CultureInfo.GetCultureInfo(language);
    }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var culture = GetWindowsCulture();
        // The slashes are quoted so they stay a literal '/' instead of becoming the culture's date
        // separator.
        string format = "dd'/'MM'/'yyyy";
        if (parameter != null)
        {
            // Any parameter whose text equals "true" in any letter case adds the time; every other
            // parameter keeps the date-only format.
            bool showTime = parameter.ToString()?.Equals("true", StringComparison.OrdinalIgnoreCase) == true;
            if (showTime)
                format += " HH:mm:ss"; // include date + time (24-hour)
        }

        if (value == null)
            return "";

        // Handle string values
        if (value is string s)
        {
            // AssumeUniversal reads a string without an offset as UTC before it is shifted to
            // local time, so a bare timestamp moves by the local offset and can land on a
            // neighbouring day.
            if (DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.RoundtripKind, out var dto))
                return dto.ToLocalTime().ToString(format, culture);

            // Reached only for text the invariant parse rejects, such as day-first strings in the
            // user's culture; those parse with an unspecified kind and are not shifted.
            if (DateTime.TryParse(s, culture, DateTimeStyles.None, out var dt))
            {
                var local = dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
                return local.ToString(format, culture);
            }

            return "";
        }

        // DateTimeOffset
        if (value is DateTimeOffset dto2)
            return dto2.ToLocalTime().ToString(format, culture);

        // DateTime
        if (value is DateTime dt2)
        {
            var local = dt2.Kind == DateTimeKind.Utc ? dt2.ToLocalTime() : dt2;
            return local.ToString(format, culture);
        }

        return "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        var culture = GetWindowsCulture();

        if (value is not string str)
            return DependencyProperty.UnsetValue;

        // Only the date-only pattern is accepted, so text that includes the time from the showTime
        // format fails and returns UnsetValue.
        if (!DateTime.TryParseExact(str, "dd'/'MM'/'yyyy", culture, DateTimeStyles.None, out var parsed))
            return DependencyProperty.UnsetValue;

        // Return a consistent type
        if (targetType == typeof(DateTimeOffset) || targetType == typeof(DateTimeOffset?))
        {
            // Convert to DateTimeOffset with local offset
            var offset = TimeZoneInfo.Local.GetUtcOffset(parsed);
            // The offset is the local zone's offset on the parsed date, so daylight saving for
            // that date is reflected.
            return new DateTimeOffset(parsed, offset);
        }

        return parsed; // keep DateTime if that's what binding expects
    }
}
