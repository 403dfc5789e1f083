using System.Globalization;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Tests.Shared;

public class StringsTests
{
    [Theory]
    [InlineData("en-US", "Measure bolts")]
    [InlineData("da-DK", "Mål bolte")]
    [InlineData("zh-CN", "测量螺栓")]
    public void DashboardTileFollowsTheUiCulture(string culture, string expected)
    {
        // The dashboard tile binds Strings.elongation_measurement_flow_title; the generated class
        // reads it through the ResourceManager under the current UI culture.
        var previous = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Assert.Equal(expected, Strings.elongation_measurement_flow_title);
        }
        finally
        {
            CultureInfo.CurrentUICulture = previous;
        }
    }
}
