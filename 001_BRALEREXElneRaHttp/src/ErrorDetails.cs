using System;
using System.Net;
using System.Reflection;
using System.Text.Json;

public class ErrorDetails
{
    public string Title;

    public HttpStatusCode StatusCode;

    public string Description;

    public string? ErrorCode;

    public string? TraceId;

    public ErrorDetails(Exception ex)
    {
        // Prefer a status code exposed by the exception, if present.
        // Reflection is used so that any exception type carrying a StatusCode is handled.
        object? rawStatusCode = TryGetReflectedProperty(ex, "StatusCode");

        // Try to get the typed error object exposed on .Result and serialize it to JSON;
        // if there's no Result, fall back to the raw .Response value.
        object? result = TryGetReflectedProperty(ex, "Result");
        string? resultJson = null;
        if (result != null)
        {
            try
            {
                resultJson = JsonSerializer.Serialize(result);
            }
            catch
            {
                // If serialization fails, fall back to .Response
            }
        }
        object? response = TryGetReflectedProperty(ex, "Response");
        // Prefers the serialized Result over Response; with neither, the empty string makes
        // problem-details parsing fail and the exception message is used.
        string targetString = (resultJson ?? response ?? "").ToString();

        // Without a ProblemDetails body, use the message of the unwrapped exception.
        if (!TryParseProblemDetails(targetString))
        {
            // One AggregateException layer and one inner level are peeled, so a wrapped transport
            // error reports the inner message instead of the wrapper's.
            Exception inner = UnwrapException(ex);
            Title = string.Empty;
            Description = inner.Message;
        }

        // A status stored as an int is cast; any other type or a missing property leaves 0, which
        // the proxy reads as "no HTTP response".
        StatusCode = rawStatusCode switch
        {
            HttpStatusCode s => s,
            int i => (HttpStatusCode)i,
            _ => default
        };
    }

    /// <summary>
    /// Succeeds only for a JSON object with a non-blank "title"; malformed JSON or a missing title
    /// leaves the caller to use the exception message.
    /// </summary>
    private bool TryParseProblemDetails(string target)
    {
        if (string.IsNullOrEmpty(target))
            return false;

        try
        {
            using var doc = JsonDocument.Parse(target);
            var root = doc.RootElement;

            string? title = TryGetJsonString(root, "title");
            if (string.IsNullOrWhiteSpace(title))
                return false;

            Title = title!;
            // Description may stay null here when the body has no "detail".
            Description = TryGetJsonString(root, "detail");
            ErrorCode = TryGetJsonString(root, "errorCode");
            TraceId = TryGetJsonString(root, "traceId");
            return true;
        }
        catch (JsonException)
        {
            return false;
        }
    }

    private static object? TryGetReflectedProperty(object obj, string propertyName)
    {
        PropertyInfo? prop = obj.GetType().GetProperty(propertyName,
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.NonPublic);

        return prop?.GetValue(obj);
    }

    /// <summary>
    /// Returns the first named property that is not null; numbers, objects and booleans come back
    /// as their raw JSON text.
    /// </summary>
    private static string? TryGetJsonString(JsonElement root, params string[] names)
    {
        foreach (string name in names)
        {
            if (FindPropertyCaseInsensitive(root, name) is var prop && prop is not null)
            {
                switch (prop.Value.ValueKind)
                {
                    case JsonValueKind.String:
                        return prop.Value.GetString();
                    case JsonValueKind.Null:
                    case JsonValueKind.Undefined:
                        continue;
                    default:
                        return prop.Value.ToString();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Names are matched ignoring case, so "Title" and "title" both work; if a name repeats, the
    /// first one wins.
    /// </summary>
    private static JsonElement? FindPropertyCaseInsensitive(JsonElement root, string name)
    {
        if (root.ValueKind != JsonValueKind.Object)
            return null;

        foreach (var prop in root.EnumerateObject())
        {
            if (string.Equals(prop.Name, name, StringComparison.OrdinalIgnoreCase))
                return prop.Value;
        }

        return null;
    }

    private static Exception UnwrapException(Exception ex)
    {
        // If the caller handed us an AggregateException that only wraps a single
        // inner exception (typical for task-based APIs), peel that off first.
        Exception candidate = ex is AggregateException agg && agg.InnerExceptions.Count == 1
            ? agg.InnerExceptions[0]
            : ex;

        // Take one level further in; without an inner exception, use the original exception.
        return candidate.InnerException ?? ex;
    }
}
