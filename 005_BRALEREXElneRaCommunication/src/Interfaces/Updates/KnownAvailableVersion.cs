using LiteDB;

namespace BRALEREX.ElneRa.Communication.Interfaces.Updates;

/// <summary>
/// The newest version the update server offered, and whether the user skipped it; one record.
/// </summary>
public class KnownAvailableVersion
{
    [BsonId]
    public string Id { get; set; } = nameof(KnownAvailableVersion);

    public string LatestKnownVersion { get; set; } = "0.0.0.0";

    public bool LatestKnownRejected { get; set; }
}
