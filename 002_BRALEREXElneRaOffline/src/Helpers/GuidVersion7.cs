namespace BRALEREX.ElneRa.Offline.Helpers;

/// <summary>
/// Makes time-ordered version 7 GUIDs (RFC 9562) on net8.0, where Guid.CreateVersion7 is not
/// available: the first 48 bits are the Unix time in milliseconds, the rest is random.
/// </summary>
public static class GuidVersion7
{
    public static Guid Create() => Create(DateTimeOffset.UtcNow);

    public static Guid Create(DateTimeOffset timestamp)
    {
        byte[] random = Guid.NewGuid().ToByteArray();
        long unixTimeMs = timestamp.ToUnixTimeMilliseconds();

        // Version 7 in the top four bits of the third group, variant 10xx in the fourth.
        short versionAndRandom = (short)((BitConverter.ToInt16(random, 6) & 0x0FFF) | 0x7000);
        random[8] = (byte)((random[8] & 0x3F) | 0x80);

        return new Guid((int)(unixTimeMs >> 16), (short)unixTimeMs, versionAndRandom, random[8..]);
    }
}
