/*
 * Turns a failed HTTP response into an exception whose Message is the most readable text
 * available, while keeping the parsed error payload, raw body and status code as properties. The
 * constructor computes the message through BuildMessage before the properties are assigned.
 * BuildMessage tries a JSON problem object first, then the raw body, then the reason phrase, then
 * a generic status line.
 */
using System.Net;
using System.Text.Json;

namespace BRALEREX.ElneRa.Offline.Exceptions;

/// <summary>
/// Carries HTTP failure details back to the queue so callers can decide how to recover.
/// </summary>
public class SyncHttpException : Exception
{
    public SyncHttpException(object? problemDetails, string responseBody, HttpStatusCode statusCode,
        string? reasonPhrase)
        : base(BuildMessage(problemDetails, responseBody, statusCode, reasonPhrase))
    {
        ProblemDetails = problemDetails;
        ResponseBody = responseBody;
        StatusCode = statusCode;
    }

    public object? ProblemDetails { get; }

    public string ResponseBody { get; }

    public string Response => ResponseBody;

    public HttpStatusCode StatusCode { get; }

    private static string BuildMessage(object? problemDetails, string responseBody, HttpStatusCode statusCode,
        string? reasonPhrase)
    {
        var readable = GetReadableApiMessage(problemDetails);
        if (string.IsNullOrWhiteSpace(readable) is false)
        {
            return readable;
        }

        if (string.IsNullOrWhiteSpace(responseBody) is false)
        {
            return responseBody;
        }

        if (string.IsNullOrWhiteSpace(reasonPhrase) is false)
        {
            // Example: an empty body with reason Conflict and status 409 gives "Conflict (409)"; a
            // whitespace-only body counts as empty and falls through to here.
            return $"{reasonPhrase} ({(int)statusCode})";
        }

        return $"HTTP request failed with status {(int)statusCode}.";
    }

    private static string? GetReadableApiMessage(object? problemDetails)
    {
        // Only a JsonElement holding an object qualifies; arrays, strings, null or any other type
        // give no readable text, so BuildMessage falls back to the raw body.
        if (problemDetails is not JsonElement json || json.ValueKind is not JsonValueKind.Object)
        {
            return null;
        }

        var title = GetStringProperty(json, "title");
        var detail = GetStringProperty(json, "detail");
        var message = GetStringProperty(json, "message");
        var errorCode = GetStringProperty(json, "errorCode");
        var traceId = GetStringProperty(json, "traceId");

        // Detail wins over message, which wins over title; for example
        // {"title":"Bad","detail":"Name missing"} yields "Name missing".
        var baseMessage = FirstNotEmpty(detail, message, title);
        if (string.IsNullOrWhiteSpace(baseMessage))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(errorCode) && string.IsNullOrWhiteSpace(traceId))
        {
            return baseMessage;
        }

        // Extra fields follow after a blank line: with errorCode E1 and no traceId the result is
        // the base text, "\n\nErrorCode: E1".
        var full = $"{baseMessage}\n";
        if (string.IsNullOrWhiteSpace(errorCode) is false)
        {
            full += $"\nErrorCode: {errorCode}";
        }

        if (string.IsNullOrWhiteSpace(traceId) is false)
        {
            full += $"\nTraceId: {traceId}";
        }

        return full;
    }

    private static string? GetStringProperty(JsonElement json, string propertyName)
    {
        foreach (var property in json.EnumerateObject())
        {
            // Names match ignoring case and the first matching property wins; non-string values
            // such as numbers come back as their JSON text through ToString.
            if (string.Equals(property.Name, propertyName, StringComparison.OrdinalIgnoreCase))
            {
                return property.Value.ValueKind is JsonValueKind.String
                    ? property.Value.GetString()
                    : property.Value.ToString();
            }
        }

        return null;
    }

    private static string? FirstNotEmpty(params string?[] values)
    {
        foreach (var value in values)
        {
            if (string.IsNullOrWhiteSpace(value) is false)
            {
                return value;
            }
        }

        return null;
    }
}
