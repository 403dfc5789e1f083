using System.Globalization;

namespace BRALEREX.ElneRa.Shared.Helpers;

public static class DateTimeHelpers
{
    /// <summary>
    /// Day/month/year in local time, the date form the rest of the app shows; empty when there is no
    /// date.
    /// </summary>
    public static string ConvertToDisplayDate(DateTimeOffset? value)
    {
        return value is null
            ? string.Empty
            : value.Value.ToLocalTime().ToString("dd'/'MM'/'yyyy", CultureInfo.CurrentCulture);
    }
}
