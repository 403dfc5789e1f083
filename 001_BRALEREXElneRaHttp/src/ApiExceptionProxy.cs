/*
 * A DispatchProxy that forwards calls on interface T to Inner and adds retries, access-token
 * refresh, result caching and error events to Task-returning methods. Each Task call is deferred
 * onto the thread pool, and a handler loop then awaits each attempt. Transient failures are
 * retried with exponential backoff up to MaxRetries times, and a 401 triggers one re-invoke after
 * a successful token refresh. A final failure is mapped through ErrorDetails: a status in
 * AllowedStatuses completes quietly, and any other raises OnException, after which Task rethrows
 * while Task<TResult> returns default. For Task<TResult>, CacheResult reads and writes
 * ApiProxyCache; methods not returning Task are called once with no handling.
 */
using BRALEREX.ElneRa.Http.ClientFactory;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace
public class ApiExceptionProxy<T> : DispatchProxy where T : class
{
    // Status code used when no HTTP response was received at all.
    private const HttpStatusCode NoResponseStatus = 0;

    /// <summary>
    /// Statuses treated as non-errors: they are never retried or refreshed, and a final failure
    /// with one of them completes without raising OnException.
    /// </summary>
    public HashSet<HttpStatusCode> AllowedStatuses { get; set; } = new HashSet<HttpStatusCode>();

    /// <summary>
    /// Target that every proxied call is invoked on, including each retry.
    /// </summary>
    public T Inner { get; set; }

    // Retry behaviour:
    // - Maximum number of retries after the initial attempt (initial + MaxRetries total attempts).
    public int MaxRetries { get; set; } = 5;
    // Caching behaviour:
    // - When true and method returns Task<TResult>, results are cached.
    public bool CacheResult { get; set; } = false;
    // - How long a cached result remains valid.
    public TimeSpan CacheLifeTime { get; set; }

    // Event raised for exceptions/logging (tuple contains exception and error details)
    public event Action<(Exception Exception, HttpStatusCode StatusCode, string Title, string? Description)>? OnException;
    /// <summary>
    /// OnRetry fires before each re-attempt, including the one after a token refresh; OnException
    /// fires once, on a final failure whose status is not allowed.
    /// </summary>
    public event Action<(Exception Exception, HttpStatusCode StatusCode, string Title, string? Description)>? OnRetry;

    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        if (targetMethod == null) throw new ArgumentNullException(nameof(targetMethod));

        var returnType = targetMethod.ReturnType;
        // Only Task and Task<T> count; ValueTask and other return types take the synchronous path
        // below and get no retries, caching or events.
        bool isTask = returnType == typeof(Task) || (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>));

        if (isTask)
        {
            // Caching needs a result to store, so a plain Task is never cached even when
            // CacheResult is true.
            return WrapDeferredTaskAsync(returnType, targetMethod, CacheResult && returnType.IsGenericType, args);
        }

        // Not a Task - just invoke synchronously and return result
        try
        {
            return targetMethod.Invoke(Inner, args);
        }
        catch (TargetInvocationException tie)
        {
            // Rethrows the target's own exception rather than the reflection wrapper, so callers
            // see the real error type.
            throw tie.InnerException!;
        }
    }

    private object WrapDeferredTaskAsync(Type returnType, MethodInfo method, bool cacheResult, object?[] args)
    {
        if (returnType == typeof(Task))
        {
            // Non-generic Task - use Task.Run to go deferred
            return HandleAsync(InvokeAsTaskOffThreadAsync(method, CreateAttemptArguments(args))!, method, args);
        }

        // Generic Task<TResult>
        var resultType = returnType.GetGenericArguments()[0];
        // TResult is only known at runtime, so the generic wrapper is closed over it by
        // reflection; for example, Task<Foo> runs WrapGenericDeferredTaskAsync<Foo>.
        var genericMethod = typeof(ApiExceptionProxy<T>).GetMethod(nameof(WrapGenericDeferredTaskAsync), BindingFlags.Instance | BindingFlags.NonPublic)!;
        var generic = genericMethod.MakeGenericMethod(resultType);
        return generic.Invoke(this, new object[] { method, cacheResult, args })!;
    }

    private Task<TResult> WrapGenericDeferredTaskAsync<TResult>(MethodInfo method, bool cacheResult, object?[] args)
    {
        // Defer using Task.Run so the invocation occurs inside the Task pipeline
        return Task.Run(async () =>
        {
            string? cacheKey = null;
            if (cacheResult)
            {
                // Looked up before any invocation, so a live cached entry skips the call and all
                // retry handling.
                cacheKey = BuildCacheKey(method, args);
                if (ApiProxyCache.Instance.TryGetValue(cacheKey, out var cachedObj))
                    return (TResult)cachedObj!;
            }

            // First attempt; the key is passed on so that only a successful result is stored.
            return await HandleGenericAsync<TResult>(InvokeAsTaskOffThreadAsync<TResult>(method, CreateAttemptArguments(args))!, method, cacheKey, args).ConfigureAwait(false);
        });
    }

    private async Task HandleAsync(Task initialTask, MethodInfo method, object[] args)
    {
        // With the default MaxRetries of 5 this allows 6 attempts, plus at most one more after a
        // token refresh, which spends none of the retry budget and has no delay.
        int retriesRemaining = MaxRetries;
        bool unauthorizedRetried = false;
        Task current = initialTask;
        while (true)
        {
            try
            {
                await current.ConfigureAwait(false);
                break; // success
            }
            catch (Exception ex)
            {
                // A 401 is never a retryable status, so it always reaches the refresh branch
                // rather than this one.
                if (IsRetryable(ex, args) && retriesRemaining > 0)
                {
                    retriesRemaining--;
                    RaiseExceptionEvent(ex, isRetry: true, args);
                    await DelayBeforeRetryAsync(retriesRemaining, args).ConfigureAwait(false);
                    current = InvokeAsTaskOffThreadAsync(method, CreateAttemptArguments(args))!;
                }
                else if (!unauthorizedRetried && IsUnauthorized(ex) && await TryRefreshAccessTokenAsync().ConfigureAwait(false))
                {
                    unauthorizedRetried = true;
                    RaiseExceptionEvent(ex, isRetry: true, args);
                    current = InvokeAsTaskOffThreadAsync(method, CreateAttemptArguments(args))!;
                }
                else
                {
                    var details = GetErrorDetails(ex);

                    // if this status code is allowed, swallow and complete normally
                    if (AllowedStatuses.Contains(details.StatusCode))
                        return;

                    RaiseExceptionEvent(ex, isRetry: false, args);
                    // Rethrows with the original stack, so awaiting the proxied Task faults with
                    // the target's exception.
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Same loop as HandleAsync, but a final failure never throws: it raises OnException unless
    /// allowed, then returns default.
    /// </summary>
    private async Task<TResult> HandleGenericAsync<TResult>(Task<TResult> initialTask, MethodInfo method, string? cacheKey, object?[] args)
    {
        int retriesRemaining = MaxRetries;
        bool unauthorizedRetried = false;
        Task<TResult> current = initialTask;
        Exception? lastEx = null;
        while (true)
        {
            try
            {
                TResult result = await current.ConfigureAwait(false);
                // Null results and failures are never written to the cache.
                if (cacheKey != null && result is not null)
                    ApiProxyCache.Instance.Set(cacheKey, result, CacheLifeTime);
                return result;
            }
            catch (Exception ex)
            {
                lastEx = ex;
                if (IsRetryable(ex, args) && retriesRemaining > 0)
                {
                    retriesRemaining--;
                    RaiseExceptionEvent(ex, isRetry: true, args);
                    await DelayBeforeRetryAsync(retriesRemaining, args).ConfigureAwait(false);
                    current = InvokeAsTaskOffThreadAsync<TResult>(method, CreateAttemptArguments(args))!;
                    continue;
                }

                if (!unauthorizedRetried && IsUnauthorized(ex) && await TryRefreshAccessTokenAsync().ConfigureAwait(false))
                {
                    unauthorizedRetried = true;
                    RaiseExceptionEvent(ex, isRetry: true, args);
                    current = InvokeAsTaskOffThreadAsync<TResult>(method, CreateAttemptArguments(args))!;
                    continue;
                }

                // either not retryable or no retries remain -> fallthrough to error handling
                break;
            }
        }

        // Use lastEx for consistent error handling
        var details = GetErrorDetails(lastEx!);

        // if this status code is allowed, treat as success and return default value
        if (AllowedStatuses.Contains(details.StatusCode))
            return default!;

        RaiseExceptionEvent(lastEx!, isRetry: false, args);
        // swallow error and return default value
        return default!;
    }

    private async Task DelayBeforeRetryAsync(int retriesRemaining, object?[]? args)
    {
        const int baseDelayMs = 500;
        const int maxDelayMs = 8000;
        // Retries are decremented before this call, so with MaxRetries 5 the first retry has
        // attempt 0 and waits 500 ms; later ones wait 1000, 2000, 4000 and 8000 ms, and the wait
        // is capped at 8000.
        int attempt = Math.Max(0, (MaxRetries - retriesRemaining) - 1);
        int delay = Math.Min(baseDelayMs * (1 << attempt), maxDelayMs);
        try
        {
            // A cancelled delay is swallowed, so the next attempt still starts; whether it stops
            // early depends on the target honoring the token.
            await Task.Delay(delay, FindCancellationToken(args) ?? CancellationToken.None).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            // swallow - caller may have requested cancellation
        }
    }

    private bool IsRetryable(Exception ex, object?[]? args)
    {
        // Treat timeouts as retryable
        if (ex is TimeoutException)
            return true;

        // Treat client-side cancellations as retryable (unless caller requested cancellation)
        if (ex is TaskCanceledException || ex is OperationCanceledException)
        {
            // When the caller's own token is cancelled, the cancellation is final; any other
            // cancellation, such as an HTTP client timeout, is retried.
            var ct = FindCancellationToken(args);
            if (ct.HasValue && ct.Value.IsCancellationRequested)
                return false; // caller requested cancellation -> don't retry

            return true; // treat cancel as transient and retryable
        }

        var details = GetErrorDetails(ex);
        // ErrorDetails yields 0 when the exception exposes no StatusCode property. Such errors are
        // retried only for network-level failures; for example, the InvalidOperationException from
        // InvokeAsTask has no transport exception in its chain, so it is not retried.
        if (details.StatusCode == NoResponseStatus)
        {
            // We had no HTTP response (StatusCode 0): a network/transport failure.
            // Retryable unless the caller explicitly allowed this status code.
            return !AllowedStatuses.Contains(NoResponseStatus) && IsTransportFailure(ex);
        }

        return IsRetryableStatus(details.StatusCode);
    }

    // True if anywhere in the exception chain there was a transport-level failure
    // rather than a server response (e.g. DNS, connection refused/reset, network timeout).
    private static bool IsTransportFailure(Exception ex)
    {
        // Walks the InnerException chain so that a wrapped SocketException or IOException still
        // counts.
        for (Exception? current = ex; current != null; current = current.InnerException)
        {
            if (current is HttpRequestException ||
                current is WebException ||
                current is SocketException ||
                current is IOException)
            {
                return true;
            }
        }

        return false;
    }

    private bool IsUnauthorized(Exception ex)
    {
        // An allowed 401 skips the refresh and falls through to the allowed-status handling
        // instead.
        var details = GetErrorDetails(ex);
        return details.StatusCode == HttpStatusCode.Unauthorized &&
               !AllowedStatuses.Contains(HttpStatusCode.Unauthorized);
    }

    private static async Task<bool> TryRefreshAccessTokenAsync()
    {
        // Token state lives on the shared HttpContext.Instance, so a refresh here affects every
        // caller using that context.
        var context = HttpContext.Instance;
        var refreshHandler = context.RefreshAccessTokenHandler;
        if (refreshHandler is null)
            return false;

        string? accessToken;
        try
        {
            accessToken = await refreshHandler().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Trace.WriteLine($"Access token refresh handler failed: {ex}");
            // A failed refresh clears the stored token and returns false, so the 401 becomes a
            // final failure.
            context.ClearAccessToken();
            return false;
        }

        if (string.IsNullOrWhiteSpace(accessToken))
        {
            context.ClearAccessToken();
            return false;
        }

        // Storing the new token and returning true makes the caller re-invoke the method exactly
        // once.
        context.SetAccessToken(accessToken);
        return true;
    }

    // Centralised status-to-retry mapping
    private bool IsRetryableStatus(HttpStatusCode statusCode)
    {
        // honor allowed statuses first
        if (AllowedStatuses.Contains(statusCode))
            return false;

        // 0 = no HTTP response at all (DNS failure, connection refused, timeout...).
        // This must be treated as a transient, retryable failure.
        if (statusCode == NoResponseStatus)
            return true;

        // Only 500, 502, 503, 504 and 408 are transient; any other status, such as 404 or 401, is
        // returned to the caller without a retry.
        return statusCode switch
        {
            HttpStatusCode.BadGateway => true,
            HttpStatusCode.ServiceUnavailable => true,
            HttpStatusCode.GatewayTimeout => true,
            HttpStatusCode.RequestTimeout => true,
            HttpStatusCode.InternalServerError => true,
            _ => false,
        };
    }

    /// <summary>
    /// Returns the first CancellationToken among the arguments, or null when there is none.
    /// </summary>
    private static CancellationToken? FindCancellationToken(object?[]? args)
    {
        if (args == null) return null;
        foreach (var a in args)
            if (a is CancellationToken ct) return ct;
        return null;
    }

    /// <summary>
    /// Arguments implementing IApiAttemptArgument get a fresh value for each attempt. The array is
    /// cloned only on the first such argument, so the caller's array stays unchanged and other
    /// arguments are shared.
    /// </summary>
    private static object?[]? CreateAttemptArguments(object?[]? args)
    {
        if (args == null)
            return null;

        object?[]? attemptArgs = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] is IApiAttemptArgument attemptArgument)
            {
                attemptArgs ??= (object?[])args.Clone();
                attemptArgs[i] = attemptArgument.CreateArgumentForAttempt();
            }
        }

        return attemptArgs ?? args;
    }

    // direct invoke helpers (do not swallow - callers handle retries/events)
    private Task InvokeAsTask(MethodInfo method, object?[]? args)
    {
        try
        {
            // Exceptions thrown synchronously by the target arrive wrapped in
            // TargetInvocationException and are unwrapped so that the retry checks see the real
            // type.
            var inv = method.Invoke(Inner, args);
            // The target returns Task - cast
            if (inv is Task t) return t;
            throw new InvalidOperationException("Expected a Task-returning method.");
        }
        catch (TargetInvocationException tie)
        {
            throw tie.InnerException ?? tie;
        }
    }

    // Run the invocation on a threadpool thread to avoid running the call synchronously on the caller's continuation
    private async Task InvokeAsTaskOffThreadAsync(MethodInfo method, object?[]? args)
    {
        // Running inside an async lambda turns synchronous throws from InvokeAsTask into a faulted
        // task, which the handler loop's await catches.
        await Task.Run(async () =>
        {
            await InvokeAsTask(method, args).ConfigureAwait(false);
        }).ConfigureAwait(false);
    }

    private Task<TResult> InvokeAsTask<TResult>(MethodInfo method, object?[]? args)
    {
        try
        {
            var inv = method.Invoke(Inner, args);
            if (inv is Task<TResult> tr) return tr;
            throw new InvalidOperationException("Expected a Task<TResult>-returning method.");
        }
        catch (TargetInvocationException tie)
        {
            throw tie.InnerException ?? tie;
        }
    }

    // Run the generic invocation off-thread
    private async Task<TResult> InvokeAsTaskOffThreadAsync<TResult>(MethodInfo method, object?[]? args)
    {
        // Generic twin of the off-thread helper; a synchronous throw becomes a faulted
        // Task<TResult>.
        return await Task.Run(async () =>
        {
            return await InvokeAsTask<TResult>(method, args).ConfigureAwait(false);
        }).ConfigureAwait(false);
    }

    private void RaiseExceptionEvent(Exception ex, bool isRetry, object?[]? args)
    {
        var details = GetErrorDetails(ex);

        bool hasErrorCode = !string.IsNullOrWhiteSpace(details.ErrorCode);
        bool hasTraceId = !string.IsNullOrWhiteSpace(details.TraceId);

        string description = details.Description;
        // Adds a blank line before the extra fields. For example, detail "Bad input" with
        // ErrorCode "E1" and no TraceId becomes "Bad input\n\nErrorCode: E1".
        if (hasErrorCode || hasTraceId)
            description += "\n";

        if (hasErrorCode)
            description += $"\nErrorCode: {details.ErrorCode}";

        if (hasTraceId)
            description += $"\nTraceId: {details.TraceId}";

        var evt = (ex, details.StatusCode, details.Title, description);

        if (isRetry)
        {
            OnRetry?.Invoke(evt);
        }
        else
        {
            OnException?.Invoke(evt);
        }
    }

    private static string BuildCacheKey(MethodInfo method, object?[]? args)
    {
        StringBuilder sb = new();
        // For example, GetBar(42, "x", token) on interface N.IFoo gives the key
        // "N.IFoo::GetBar|42|x".
        sb.Append(typeof(T).FullName).Append("::").Append(method.Name);
        if (args != null)
        {
            foreach (var a in args)
            {
                // Tokens are skipped so that calls differing only in cancellation share one cache
                // entry.
                if (a is CancellationToken) continue;
                sb.Append('|').Append(ArgToStableString(a));
            }
        }
        return sb.ToString();
    }

    // Deterministic conversions first, JSON as the fallback.
    // - Value: use ToString()
    // - IEnumerable: flatten to "[item1,item2]"
    // - JSON covers DTOs and records
    private static string ArgToStableString(object? arg)
    {
        if (arg is null) return "null";
        // Strings are used unquoted, with no escaping of separators.
        if (arg is string s) return s;

        // Value types
        if (arg is ValueType v)
            return v.ToString() ?? v.GetHashCode().ToString();

        // IEnumerable (non-string)
        if (arg is IEnumerable e and not IDictionary)
        {
            // Elements are converted recursively and wrapped in brackets, so a list of 1 and 2
            // becomes "[1,2]".
            var items = new List<string>();
            foreach (var item in e)
                items.Add(ArgToStableString(item));
            return "[" + string.Join(",", items) + "]";
        }

        // Dictionary-like
        if (arg is IEnumerable<KeyValuePair<string, string>> kv)
        {
            // Keys are sorted ordinally, so the same pairs give the same key regardless of
            // insertion order; this branch only sees IDictionary types, because other pair
            // sequences are caught as plain IEnumerable above.
            var pairs = kv.OrderBy(k => k.Key, StringComparer.Ordinal)
                          .Select(k => $"{k.Key}={k.Value}");
            return "{" + string.Join("&", pairs) + "}";
        }

        // Fallback to JSON
        try { return JsonSerializer.Serialize(arg); }
        catch { return arg.ToString() ?? arg.GetHashCode().ToString(); }
    }

    private static object CreateCompletedTask(Type resultType, object value)
    {
        var fromResult = typeof(Task).GetMethods(BindingFlags.Public | BindingFlags.Static)
                                     .First(m => m.Name == nameof(Task.FromResult) && m.IsGenericMethod)
                                     .MakeGenericMethod(resultType);
        return fromResult.Invoke(null, new object[] { value })!;
    }

    /// <summary>
    /// A new ErrorDetails is built on each call, so one exception is parsed several times as it
    /// passes through the checks and events.
    /// </summary>
    private static ErrorDetails GetErrorDetails(Exception ex) => new ErrorDetails(ex);
}
