/*
 * Checks that a stream holds a well-formed work file, reading line by line as UTF-8 instead of
 * loading it whole. Each non-blank line must parse as a JSON object; the first is treated as the
 * header and every later one as an action, and each must carry certain string and timestamp
 * properties. The first failure throws InvalidDataException naming the physical line, and a stream
 * with no non-blank line is rejected as empty.
 */
using System.Text;
using System.Text.Json;

namespace BRALEREX.ElneRa.Offline.WorkFile;

public static class OfflineWorkFileValidator
{
    public static async Task ValidateAsync(
        Stream stream,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(stream);

        using StreamReader reader = new StreamReader(stream, Encoding.UTF8, leaveOpen: true);
        // lineNumber counts every physical line, blank ones included, for error messages.
        // recordCount counts only non-blank lines and decides which one is the header.
        int lineNumber = 0;
        int recordCount = 0;

        // The reader leaves the caller's stream open, and cancellation is observed at each line
        // read.
        while (await reader.ReadLineAsync(cancellationToken).ConfigureAwait(false) is { } line)
        {
            lineNumber++;
            // Blank or whitespace-only lines are skipped anywhere in the file, even before the
            // header.
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }

            recordCount++;
            using JsonDocument document = ParseLine(line, lineNumber);

            if (document.RootElement.ValueKind != JsonValueKind.Object)
            {
                throw InvalidLine(lineNumber, "must be a JSON object");
            }

            // A file with only a header passes, since no action line is required.
            if (recordCount == 1)
            {
                ValidateHeader(document.RootElement, lineNumber);
                continue;
            }

            ValidateAction(document.RootElement, lineNumber);
        }

        if (recordCount == 0)
        {
            throw new InvalidDataException("The work file is empty.");
        }
    }

    private static JsonDocument ParseLine(string line, int lineNumber)
    {
        try
        {
            return JsonDocument.Parse(line);
        }
        catch (JsonException ex)
        {
            throw InvalidLine(lineNumber, "is not valid JSON", ex);
        }
    }

    private static void ValidateHeader(JsonElement header, int lineNumber)
    {
        RequireString(header, "fileSignature", lineNumber);
        RequireString(header, "tenantId", lineNumber);
        RequireString(header, "version", lineNumber);
        RequireString(header, "generatedBy", lineNumber);
        RequireTimestamp(header, "generatedAt", lineNumber);
    }

    private static void ValidateAction(JsonElement action, int lineNumber)
    {
        RequireString(action, "action", lineNumber);
        RequireString(action, "actionId", lineNumber);
        RequireString(action, "user", lineNumber);
        RequireTimestamp(action, "timeOfAction", lineNumber);

        // The payload must be an object; an empty object, as made for BoltUnassignment, passes.
        if (!action.TryGetProperty("payload", out JsonElement payload) ||
            payload.ValueKind != JsonValueKind.Object)
        {
            throw InvalidLine(lineNumber, "must contain an object property named 'payload'");
        }
    }

    /// <summary>
    /// Property names are matched case-sensitively. A value that is present but null, numeric or
    /// whitespace-only fails the same way as a missing one.
    /// </summary>
    private static void RequireString(JsonElement value, string propertyName, int lineNumber)
    {
        if (!value.TryGetProperty(propertyName, out JsonElement property) ||
            property.ValueKind != JsonValueKind.String ||
            string.IsNullOrWhiteSpace(property.GetString()))
        {
            throw InvalidLine(lineNumber, $"must contain a non-empty string property named '{propertyName}'");
        }
    }

    private static void RequireTimestamp(JsonElement value, string propertyName, int lineNumber)
    {
        RequireString(value, propertyName, lineNumber);
        // No format provider is passed, so parsing follows the current culture. A non-empty string
        // such as "soon" passes RequireString but fails here.
        if (!DateTimeOffset.TryParse(value.GetProperty(propertyName).GetString(), out _))
        {
            throw InvalidLine(lineNumber, $"contains an invalid '{propertyName}' timestamp");
        }
    }

    private static InvalidDataException InvalidLine(
        int lineNumber,
        string reason,
        Exception? innerException = null)
    {
        return new InvalidDataException($"Work file line {lineNumber} {reason}.", innerException);
    }
}
