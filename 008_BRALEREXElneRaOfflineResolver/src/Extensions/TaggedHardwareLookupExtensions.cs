/*
 * Extracts typed hardware items from tag lookup results and maps hardware kinds to DTO types and
 * localized names. Any kind other than Sensor or CalibrationRod is treated as a bolt.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;
using System.Text.Json;

namespace BRALEREX.ElneRa.OfflineResolver.Extensions;

public static class TaggedHardwareLookupExtensions
{
    /// <summary>
    /// Returns null for a missing lookup or item. An item that is already T is returned as is;
    /// otherwise it is converted through System.Text.Json.
    /// </summary>
    public static T? GetItem<T>(this TaggedHardwareLookupByTagReadDto lookup) where T : class
    {
        if (lookup?.Item is null) return null;
        if (lookup.Item is T cast) return cast;
        // A JSON null or undefined element yields null instead of being deserialized.
        if (lookup.Item is System.Text.Json.JsonElement itemElement)
        {
            var elementKind = itemElement.ValueKind;
            if (elementKind == JsonValueKind.Undefined || elementKind == JsonValueKind.Null)
                return null;
            else
                return System.Text.Json.JsonSerializer.Deserialize<T>(itemElement);
        }
        else
        {
            // For other runtime types, the item is round-tripped through a JSON string to reshape
            // it into T.
            var itemString = System.Text.Json.JsonSerializer.Serialize(lookup.Item);
            return System.Text.Json.JsonSerializer.Deserialize<T>(itemString);
        }
    }

    /// <summary>
    /// A null lookup reports false, so callers only react to a result that exists.
    /// </summary>
    public static bool HasUnexpectedKind(this TaggedHardwareLookupByTagReadDto lookup, TaggedHardwareKind expectedKind)
        => lookup != null && lookup.Kind != expectedKind;

    public static string ToTagBelongsToMessage(this TaggedHardwareLookupByTagReadDto lookup)
        => string.Format(Strings.tag_lookup_belongs_to_x, lookup.Kind.GetDisplayName());

    public static Type GetHardwareType(this TaggedHardwareKind kind)
        => kind switch
        {
            TaggedHardwareKind.Sensor => typeof(SensorReadDto),
            TaggedHardwareKind.CalibrationRod => typeof(CalibrationRodReadDto),
            _ => typeof(BoltReadDto),
        };

    /// <summary>
    /// Unlisted kinds fall back to the bolt label, in line with GetHardwareType.
    /// </summary>
    public static string GetDisplayName(this TaggedHardwareKind kind) => kind switch
    {
        TaggedHardwareKind.Sensor => Strings.hardware_type_sensor,
        TaggedHardwareKind.CalibrationRod => Strings.hardware_type_calibration_rod,
        _ => Strings.hardware_type_bolt,
    };
}
