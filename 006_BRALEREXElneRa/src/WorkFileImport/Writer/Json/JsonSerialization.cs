/*
 * Builds the JSON settings shared by work-file serialization: camelCase names, omitted nulls,
 * compact output, lenient reading, string enums, and UTC ISO date converters. The content factory
 * and the writer both take their options from here, and a caller hook can adjust them after the
 * defaults are set.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using BRALEREX.ElneRa.Json;

namespace BRALEREX.ElneRa.WorkFileImport.Writer.Json;

public static class JsonSerialization
{
    /// <summary>
    /// This must run before the options are first used, because System.Text.Json locks an options
    /// instance once serialization starts. The overwrite callback runs last, so anything it sets
    /// wins over these defaults.
    /// </summary>
    public static void SetDefaultWorkfileOptions(this JsonSerializerOptions options,
        Action<JsonSerializerOptions>? overwrite = default)
    {
        options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
        options.DictionaryKeyPolicy = JsonNamingPolicy.CamelCase;
        options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
        options.WriteIndented = false;
        options.AllowTrailingCommas = true;
        options.ReadCommentHandling = JsonCommentHandling.Skip;
        options.NumberHandling = JsonNumberHandling.AllowReadingFromString;
        options.MaxDepth = 64;
        options.ReferenceHandler = ReferenceHandler.IgnoreCycles;

        // Enum values are written as camelCase names, so BoltRegistration becomes
        // "boltRegistration", and numbers are still accepted on read.
        options.Converters.Add(new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, allowIntegerValues: true));
        options.Converters.Add(new IsoUtcDateTimeConverter());
        options.Converters.Add(new IsoUtcDateTimeOffsetConverter());

        overwrite?.Invoke(options);
    }

    public static JsonSerializerOptions DefaultWorkfileJsonSerializerOptions(
        Action<JsonSerializerOptions>? overwrite = default)
    {
        var res = new JsonSerializerOptions();
        res.SetDefaultWorkfileOptions(overwrite);
        return res;
    }

    /// <summary>
    /// Only the listed settings are copied, so anything not listed, such as the type info resolver,
    /// keeps the target's value. The target's converters are replaced by the same converter
    /// instances the source holds.
    /// </summary>
    public static void Copy(JsonSerializerOptions target, JsonSerializerOptions source)
    {
        target.AllowTrailingCommas = source.AllowTrailingCommas;
        target.DefaultIgnoreCondition = source.DefaultIgnoreCondition;
        target.DictionaryKeyPolicy = source.DictionaryKeyPolicy;
        target.Encoder = source.Encoder;
        target.IgnoreReadOnlyFields = source.IgnoreReadOnlyFields;
        target.IgnoreReadOnlyProperties = source.IgnoreReadOnlyProperties;
        target.IncludeFields = source.IncludeFields;
        target.MaxDepth = source.MaxDepth;
        target.NumberHandling = source.NumberHandling;
        target.PropertyNameCaseInsensitive = source.PropertyNameCaseInsensitive;
        target.PropertyNamingPolicy = source.PropertyNamingPolicy;
        target.ReadCommentHandling = source.ReadCommentHandling;
        target.ReferenceHandler = source.ReferenceHandler;
        target.WriteIndented = source.WriteIndented;
        target.Converters.Clear();
        foreach (var converter in source.Converters)
            target.Converters.Add(converter);
    }
}
