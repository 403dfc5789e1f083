namespace BRALEREX.ElneRa.Components.Models;

/// <summary>
/// One labelled row under an activity entry, such as the request or entity an offline action
/// refers to.
/// </summary>
public sealed class ActivityDisplayDetail
{
    public string Title { get; set; } = string.Empty;

    public string Value { get; set; } = string.Empty;
}
