/*
 * Calls the UI converters and formatters directly through Convert, ConvertBack and their helper
 * methods, with no binding involved. Each test builds one converter and checks its output for
 * ordinary, null and unexpected inputs. Shown text is compared against the localized Strings
 * resources, so the tests hold whatever the current language.
 */
using BRALEREX.ElneRa.Components.Converters;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Http.WorkFileImport;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Tests.Components;

public class ConverterTests
{
    [Fact]
    public void WorkFileStatusesGetTheirLabelAndUnknownOnesTheUnknownLabel()
    {
        var converter = new WorkFileStatusLabelConverter();

        Assert.Equal(Strings.workfile_status_ready, converter.Convert(WorkFileStatuses.ReadyForProcessing, typeof(string), null!, ""));
        Assert.Equal(Strings.workfile_status_conflict, converter.Convert(WorkFileStatuses.Conflict, typeof(string), null!, ""));
        Assert.Equal(Strings.workfile_status_unknown, converter.Convert(WorkFileStatuses.Unknown, typeof(string), null!, ""));
        // A null status gets the same unknown label as WorkFileStatuses.Unknown.
        Assert.Equal(Strings.workfile_status_unknown, converter.Convert(null!, typeof(string), null!, ""));
    }

    [Fact]
    public void WorkFileProgressShowsTheDtoProgressOrZeroAndWrapsItAsALabel()
    {
        var converter = new WorkFileProgressConverter();
        var dto = new WorkFileSimpleResponseDto { ProcessedRecords = 3, TotalRecords = 5 };
        var progress = dto.ProgressText;

        // With no parameter the converter returns the DTO's ProgressText. With any parameter, here
        // "label", it wraps that text in the localized progress format. A null DTO gives "0/0".
        Assert.Equal(progress, converter.Convert(dto, typeof(string), null!, ""));
        Assert.Equal(string.Format(Strings.workfile_imports_progress_x, progress), converter.Convert(dto, typeof(string), "label", ""));
        Assert.Equal("0/0", converter.Convert(null!, typeof(string), null!, ""));
    }

    [Fact]
    public void NumbersShowWithAPointAndTheAskedDecimals()
    {
        var formatter = new DoubleFormatter();

        // The default is two decimals with a point, so 12.345 gives "12.35". Parameter "1" gives
        // one decimal, and -0.02 becomes "0.0" with no sign. "G" keeps every digit.
        Assert.Equal("12.35", formatter.Convert(12.345, typeof(string), null!, ""));
        Assert.Equal("0.0", formatter.Convert(-0.02, typeof(string), "1", ""));
        Assert.Equal("12.345", formatter.Convert(12.345, typeof(string), "G", ""));
        // ConvertBack reads a comma as the decimal point. Text that is not a number comes back
        // unchanged as a string, not as a double.
        Assert.Equal(2.5, formatter.ConvertBack("2,5", typeof(double), null!, ""));
        Assert.Equal("abc", formatter.ConvertBack("abc", typeof(double), null!, ""));

        var boxFormatter = new DisplayNumberFormatter { FractionDigits = 1 };
        // FractionDigits 1 rounds 2.26 to "2.3". ParseInt returns null for "3.5" instead of
        // rounding it.
        Assert.Equal("2.3", boxFormatter.FormatDouble(2.26));
        Assert.Equal(4, boxFormatter.ParseInt("4"));
        Assert.Null(boxFormatter.ParseInt("3.5"));
    }

    [Fact]
    public void TimesShowAsHoursMinutesSecondsAndMissingOnesAsADash()
    {
        var converter = new TimeDisplayConverter();
        var local = new DateTime(2024, 3, 1, 14, 5, 9, DateTimeKind.Local);

        // A local time shows as 24-hour HH:mm:ss. Null, or a value that is not a time, shows as
        // "-".
        Assert.Equal("14:05:09", converter.Convert(local, typeof(string), null!, ""));
        Assert.Equal("-", converter.Convert(null!, typeof(string), null!, ""));
        Assert.Equal("-", converter.Convert("not a time", typeof(string), null!, ""));
        // OccurredAtLabel is empty while OccurredAt is unset. Once set, it shows the date as
        // day/month/year followed by the time.
        Assert.Equal(string.Empty, new ActivityDisplayItem().OccurredAtLabel);
        Assert.Equal("01/03/2024 14:05:09", new ActivityDisplayItem { OccurredAt = new DateTimeOffset(local) }.OccurredAtLabel);
    }

    [Fact]
    public void ValueMappingMatchesByTextAndFallsBackToTheDefault()
    {
        // Inputs match by their text. The Success enum matches "Success", and the string "2"
        // matches the integer 2. An unmatched value or null gets Default.
        var converter = new ValueMappingConverter { Default = "other" };
        converter.Mappings.Add(new MappingItem { Input = "Success", Output = "done" });
        converter.Mappings.Add(new MappingItem { Input = 2, Output = "two" });

        Assert.Equal("done", converter.Convert(WorkFileStatuses.Success, typeof(object), null!, ""));
        Assert.Equal("two", converter.Convert("2", typeof(object), null!, ""));
        Assert.Equal("other", converter.Convert(WorkFileStatuses.Error, typeof(object), null!, ""));
        Assert.Equal("other", converter.Convert(null!, typeof(object), null!, ""));
    }
}
