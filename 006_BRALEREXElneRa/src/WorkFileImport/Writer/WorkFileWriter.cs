/*
 * Writes a work file as newline-delimited JSON in UTF-8 without a byte order mark: the header goes
 * on the first line, then one line per action in sequence order. The header and each line are
 * validated before being serialized. The sequence is consumed lazily, so a bad line stops the
 * write after the earlier lines have been written. Options are fixed at construction, so every
 * file uses the same property names and the same enum and date formats.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BRALEREX.ElneRa.Json;
using BRALEREX.ElneRa.WorkFileImport.Writer.Json;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.WorkFileImport.Writer;

public sealed class WorkFileWriter : IWorkFileWriter
{
    private static readonly UTF8Encoding Utf8NoBom = new(encoderShouldEmitUTF8Identifier: false);
    private readonly JsonSerializerOptions _jsonOptions;

    /// <summary>
    /// Caller options are copied and the work-file settings and converters are forced on top, while
    /// null gives the plain defaults.
    /// </summary>
    public WorkFileWriter(JsonSerializerOptions? options = null)
    {
        _jsonOptions = CreateJsonOptions(options);
    }

    public async Task WriteAsync(
        Stream output,
        FileFormatHeader header,
        IAsyncEnumerable<FileFormatLine> lines,
        CancellationToken ct = default)
    {
        ArgumentNullException.ThrowIfNull(output);
        ArgumentNullException.ThrowIfNull(header);
        ArgumentNullException.ThrowIfNull(lines);

        ValidateHeader(header);

        // leaveOpen keeps the caller's stream usable after the writer is disposed. Disposal
        // flushes whatever is still buffered, including when an exception ends the loop.
        await using var writer = new StreamWriter(output, Utf8NoBom, bufferSize: 65536, leaveOpen: true);

        ct.ThrowIfCancellationRequested();

        await WriteLineAsync(writer, JsonSerializer.Serialize(header, _jsonOptions), ct);

        await foreach (var line in lines.WithCancellation(ct).ConfigureAwait(false))
        {
            ct.ThrowIfCancellationRequested();
            // Action and EntityId are not checked, so only null items and the fields in
            // ValidateLine stop the write.
            if (line is null)
                throw new InvalidOperationException("Line sequence yielded null.");

            ValidateLine(line);
            await WriteLineAsync(writer, JsonSerializer.Serialize(line, _jsonOptions), ct);
        }

        await writer.FlushAsync(ct);
    }

    /// <summary>
    /// Each record ends with a lone \n on every platform. The JSON itself is compact, so a record
    /// never spans lines.
    /// </summary>
    private static async Task WriteLineAsync(StreamWriter writer, string value, CancellationToken ct)
    {
        await writer.WriteAsync(value.AsMemory(), ct);
        await writer.WriteAsync("\n".AsMemory(), ct);
    }

    private static JsonSerializerOptions CreateJsonOptions(JsonSerializerOptions? source)
    {
        if (source is null)
            return JsonSerialization.DefaultWorkfileJsonSerializerOptions();

        // The copy constructor keeps the caller's other settings and converters, and the work-file
        // settings below override the matching ones.
        var options = new JsonSerializerOptions(source)
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            DictionaryKeyPolicy = JsonNamingPolicy.CamelCase,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            WriteIndented = false,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            MaxDepth = 64,
            ReferenceHandler = ReferenceHandler.IgnoreCycles
        };

        // Existing instances are removed first, subclasses included, so the freshly added
        // converters are the only ones of these types in the list. Converters the caller added for
        // other types stay earlier in the list and keep precedence.
        RemoveConverter<JsonStringEnumConverter>(options.Converters);
        RemoveConverter<IsoUtcDateTimeConverter>(options.Converters);
        RemoveConverter<IsoUtcDateTimeOffsetConverter>(options.Converters);

        options.Converters.Add(new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, allowIntegerValues: true));
        options.Converters.Add(new IsoUtcDateTimeConverter());
        options.Converters.Add(new IsoUtcDateTimeOffsetConverter());

        return options;
    }

    private static void RemoveConverter<TConverter>(IList<JsonConverter> converters) where TConverter : JsonConverter
    {
        // The loop walks backwards so that RemoveAt does not shift entries that are still to be
        // checked.
        for (var i = converters.Count - 1; i >= 0; i--)
        {
            if (converters[i] is TConverter)
                converters.RemoveAt(i);
        }
    }

    private static void ValidateHeader(FileFormatHeader header)
    {
        EnsureRequired(header.FileSignature, nameof(header.FileSignature));
        EnsureRequired(header.TenantId, nameof(header.TenantId));
        EnsureRequired(header.Version, nameof(header.Version));
        EnsureRequired(header.GeneratedBy, nameof(header.GeneratedBy));

        // A GeneratedAt equal to default(DateTimeOffset) counts as unset.
        if (header.GeneratedAt == default)
            throw new ArgumentException("GeneratedAt must not be default.", nameof(header));
    }

    private static void ValidateLine(FileFormatLine line)
    {
        if (line.Payload is null)
            throw new ArgumentException("Payload must not be null.", nameof(line));

        EnsureRequired(line.ActionId, nameof(line.ActionId));
        EnsureRequired(line.LocalId, nameof(line.LocalId));
        EnsureRequired(line.User, nameof(line.User));

        if (line.TimeOfAction == default)
            throw new ArgumentException("TimeOfAction must not be default.", nameof(line));
    }

    private static void EnsureRequired(string value, string paramName)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException("Value must not be null or whitespace.", paramName);
    }
}
