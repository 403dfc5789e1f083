using LiteDB;

namespace BRALEREX.ElneRa.Communication.Interfaces.Updates;

/// <summary>
/// The version last seen running, and whether its release notes are not to be shown again; one
/// record.
/// </summary>
public class KnownInstalledVersion
{
    [BsonId]
    public string Id { get; set; } = nameof(KnownInstalledVersion);

    public string LatestKnownVersion { get; set; } = "0.0.0.0";

    public bool SkipReleaseNotesForLatestKnown { get; set; }
}
