/*
 * Reads automation settings from environment variables and, when smoke automation is switched on
 * by an environment flag or command-line argument, hands them to the app and runs a file-based
 * command channel. StartCommandWatcher polls a command file every 250 ms on a timer. Each new
 * "token|command" text is run once, and its result goes to a sibling .response file. Every other
 * public member first calls IsAutomationEnabled, so with automation off they return null, 0 or
 * false, or do nothing. The force-full-gc command reports process memory, GC figures, a
 * live-instance snapshot and a per-type handle census gathered through native ntdll queries.
 */
using System.Diagnostics;
using System.Runtime;
using System.Runtime.InteropServices;
using BRALEREX.ElneRa.Shared.Diagnostics;

namespace BRALEREX.ElneRa.WinUI.Helpers;

public static class AutomationTestHooks
{
    /// <summary>
    /// Environment variables are read again on every call with nothing cached, so a value changed
    /// at run time takes effect on the next call.
    /// </summary>
    private const string CompletionPageDelayMsEnvVar = "ELNERA_AUTOMATION_COMPLETE_PAGE_DELAY_MS";
    private const string AutomationSmokeArg = "--automation-smoke";
    private const string AutomationSmokeEnvVar = "ELNERA_AUTOMATION_SMOKE";
    private const string CommandPathEnvVar = "ELNERA_AUTOMATION_COMMAND_PATH";
    private const string WorkFileExportPathEnvVar = "ELNERA_AUTOMATION_WORKFILE_EXPORT_PATH";
    private const string WorkFileCapturePathEnvVar = "ELNERA_AUTOMATION_WORKFILE_CAPTURE_PATH";
    private const string ContextPathEnvVar = "ELNERA_AUTOMATION_CONTEXT_PATH";
    private const string BoltConnectionCountEnvVar = "ELNERA_AUTOMATION_GO_OFFLINE_BOLT_CONNECTION_COUNT";
    private const string AutoSelectSensorEnvVar = "ELNERA_AUTOMATION_GO_OFFLINE_AUTO_SELECT_SENSOR";
    private const string PeriodDaysEnvVar = "ELNERA_AUTOMATION_GO_OFFLINE_PERIOD_DAYS";
    private const string LiveProjectNameEnvVar = "ELNERA_AUTOMATION_LIVE_PROJECT_NAME";
    private const string LiveBoltConnectionNameEnvVar = "ELNERA_AUTOMATION_LIVE_BOLT_CONNECTION_NAME";
    /// <summary>
    /// Matched ignoring case against the text after the first '|' in the command file.
    /// </summary>
    private const string ForceFullGcCommand = "force-full-gc";
    private const string ClearToastsCommand = "clear-toasts";

    /// <summary>
    /// CommandWatcherSync guards creation of the single timer; ContextFileSync serialises appends
    /// to the context file across threads of this process.
    /// </summary>
    private static readonly object CommandWatcherSync = new();
    private static readonly object ContextFileSync = new();
    /// <summary>
    /// The static reference keeps the timer alive, and a non-null value marks the watcher as
    /// already started.
    /// </summary>
    private static Timer? commandWatcherTimer;
    /// <summary>
    /// Token of the last command that finished without an exception. A file whose token matches it
    /// is skipped, so a command runs once even though the file is re-read on every tick. A command
    /// that throws leaves its token unrecorded, so it runs again on the next tick and its error
    /// response is rewritten.
    /// </summary>
    private static string? lastProcessedCommandToken;
    /// <summary>
    /// Flag of 0 or 1, set with Interlocked.Exchange so that timer callbacks which overlap skip
    /// instead of running a command twice in parallel.
    /// </summary>
    private static int isProcessingCommand;
    /// <summary>
    /// While this is null, the clear-toasts command throws, which produces an error response.
    /// </summary>
    private static Func<Task<int>>? clearToastsHandler;

    /// <summary>
    /// Used only by the handle census, through GetHandleCensus and the two Resolve helpers.
    /// </summary>
    [DllImport("ntdll.dll")]
    private static extern uint NtQuerySystemInformation(
        int systemInformationClass,
        IntPtr systemInformation,
        int systemInformationLength,
        out int returnLength);

    [DllImport("ntdll.dll")]
    private static extern uint NtQueryObject(
        IntPtr handle,
        int objectInformationClass,
        IntPtr objectInformation,
        int objectInformationLength,
        out int returnLength);

    /// <summary>
    /// Waits for the number of milliseconds given in the completion-page delay variable. A missing,
    /// non-numeric, zero or negative value returns a task that is already complete. For example
    /// "1500" waits 1.5 s, while "0" or "abc" returns at once.
    /// </summary>
    public static Task DelayOnCompletionPageAsync()
    {
        if (!IsAutomationEnabled())
        {
            return Task.CompletedTask;
        }

        var rawDelay = Environment.GetEnvironmentVariable(CompletionPageDelayMsEnvVar);
        if (!int.TryParse(rawDelay, out var delayMilliseconds) || delayMilliseconds <= 0)
        {
            return Task.CompletedTask;
        }

        return Task.Delay(delayMilliseconds);
    }

    /// <summary>
    /// True when the smoke variable is "1" or "true" in any case, or when any command-line argument
    /// equals --automation-smoke ignoring case.
    /// </summary>
    public static bool IsAutomationEnabled()
    {
        if (IsTruthy(Environment.GetEnvironmentVariable(AutomationSmokeEnvVar)))
        {
            return true;
        }

        foreach (var arg in Environment.GetCommandLineArgs())
        {
            if (string.Equals(arg, AutomationSmokeArg, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Ignored while automation is off, so no delegate is held then; a later call replaces the
    /// earlier handler.
    /// </summary>
    public static void RegisterClearToastsHandler(Func<Task<int>> handler)
    {
        if (!IsAutomationEnabled())
        {
            return;
        }

        clearToastsHandler = handler;
    }

    public static void StartCommandWatcher()
    {
        if (!IsAutomationEnabled())
        {
            return;
        }

        var commandPath = EmptyToNull(Environment.GetEnvironmentVariable(CommandPathEnvVar));
        if (commandPath is null)
        {
            return;
        }

        // The lock together with the null check makes a second call do nothing, so only one timer
        // ever polls the file.
        lock (CommandWatcherSync)
        {
            if (commandWatcherTimer is not null)
            {
                return;
            }

            // A bare file name has no directory part and skips the folder creation.
            var directory = Path.GetDirectoryName(commandPath);
            if (!string.IsNullOrWhiteSpace(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // A due time of zero polls at once, then every 250 ms on a thread-pool thread rather
            // than the UI thread.
            commandWatcherTimer = new Timer(_ => ProcessCommandFile(commandPath), null, TimeSpan.Zero, TimeSpan.FromMilliseconds(250));
        }
    }

    public static string? GetWorkFileExportPath()
    {
        if (!IsAutomationEnabled())
        {
            return null;
        }

        return EmptyToNull(Environment.GetEnvironmentVariable(WorkFileExportPathEnvVar));
    }

    /// <summary>
    /// Returns the count only when it parses as a positive number. For example "3" gives 3, while
    /// "-1", "0" or an empty value gives 0.
    /// </summary>
    public static int GetGoOfflineBoltConnectionCount()
    {
        if (!IsAutomationEnabled())
        {
            return 0;
        }

        var rawValue = Environment.GetEnvironmentVariable(BoltConnectionCountEnvVar);
        if (!int.TryParse(rawValue, out var connectionCount) || connectionCount <= 0)
        {
            return 0;
        }

        return connectionCount;
    }

    public static bool ShouldAutoSelectGoOfflineSensor()
    {
        return IsAutomationEnabled() && IsTruthy(Environment.GetEnvironmentVariable(AutoSelectSensorEnvVar));
    }

    /// <summary>
    /// Zero is accepted here, unlike the connection count. "0" gives 0, while a negative or
    /// unparsable value gives null, which is distinct from 0.
    /// </summary>
    public static int? GetGoOfflinePeriodDays()
    {
        if (!IsAutomationEnabled())
        {
            return null;
        }

        var rawValue = Environment.GetEnvironmentVariable(PeriodDaysEnvVar);
        if (!int.TryParse(rawValue, out var periodDays) || periodDays < 0)
        {
            return null;
        }

        return periodDays;
    }

    /// <summary>
    /// Overwrites any earlier capture at the path from the capture variable. I/O errors are traced
    /// and swallowed, so the caller never sees them.
    /// </summary>
    public static async Task CaptureWorkFileAsync(string content)
    {
        if (!IsAutomationEnabled())
        {
            return;
        }

        var capturePath = EmptyToNull(Environment.GetEnvironmentVariable(WorkFileCapturePathEnvVar));
        if (capturePath is null)
        {
            return;
        }

        try
        {
            var directory = Path.GetDirectoryName(capturePath);
            if (!string.IsNullOrWhiteSpace(directory))
            {
                Directory.CreateDirectory(directory);
            }

            await File.WriteAllTextAsync(capturePath, content).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Trace.WriteLine($"Could not capture automation work file: {ex}");
        }
    }

    public static string? GetLiveProjectName()
    {
        if (!IsAutomationEnabled())
        {
            return null;
        }

        return EmptyToNull(Environment.GetEnvironmentVariable(LiveProjectNameEnvVar));
    }

    public static string? GetLiveBoltConnectionName()
    {
        if (!IsAutomationEnabled())
        {
            return null;
        }

        return EmptyToNull(Environment.GetEnvironmentVariable(LiveBoltConnectionNameEnvVar));
    }

    /// <summary>
    /// Appends one key=value line per call, writing a null value as an empty string. A blank key,
    /// an unset path and any I/O error all end the call silently.
    /// </summary>
    public static void WriteContextValue(string key, string? value)
    {
        if (!IsAutomationEnabled() || string.IsNullOrWhiteSpace(key))
        {
            return;
        }

        var contextPath = EmptyToNull(Environment.GetEnvironmentVariable(ContextPathEnvVar));
        if (contextPath is null)
        {
            return;
        }

        try
        {
            var directory = Path.GetDirectoryName(contextPath);
            if (!string.IsNullOrWhiteSpace(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // The lock only orders appends between threads of this process.
            lock (ContextFileSync)
            {
                File.AppendAllText(contextPath, key + "=" + (value ?? string.Empty) + Environment.NewLine);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Timer callback. It reads the file, expects "token|command", runs each new token once and
    /// writes a response. For example, "7|force-full-gc" runs a full GC and writes
    /// "7|ok|privateBytes=...|&lt;UTC time&gt;" to the .response file. Rewriting "7|..." then does
    /// nothing until the token changes.
    /// </summary>
    private static void ProcessCommandFile(string commandPath)
    {
        // Exchange returns the old flag. A non-zero value means an earlier tick is still running,
        // such as one blocked on a handler, so this tick exits.
        if (Interlocked.Exchange(ref isProcessingCommand, 1) != 0)
        {
            return;
        }

        // Declared outside the try so the catch can address its error response to the token, once
        // parsing has set one.
        string? token = null;

        try
        {
            if (!File.Exists(commandPath))
            {
                return;
            }

            var raw = File.ReadAllText(commandPath).Trim();
            if (string.IsNullOrWhiteSpace(raw))
            {
                return;
            }

            // Only the first '|' splits the text, and any later '|' stays in the command. A
            // separator at index 0 (empty token) or at the end (empty command) ends the tick with
            // no response.
            var separatorIndex = raw.IndexOf('|');
            if (separatorIndex <= 0 || separatorIndex == raw.Length - 1)
            {
                return;
            }

            token = raw[..separatorIndex].Trim();
            var command = raw[(separatorIndex + 1)..].Trim();
            if (string.IsNullOrWhiteSpace(token) || string.Equals(token, lastProcessedCommandToken, StringComparison.Ordinal))
            {
                return;
            }

            if (string.Equals(command, ForceFullGcCommand, StringComparison.OrdinalIgnoreCase))
            {
                ForceFullGarbageCollection();
                WriteCommandResponse(commandPath, token, "ok", GetCurrentProcessMemorySummary());
            }
            else if (string.Equals(command, ClearToastsCommand, StringComparison.OrdinalIgnoreCase))
            {
                // Blocks the timer thread for up to 5 s. After that WaitAsync throws a
                // TimeoutException, which the catch turns into an error response.
                var handler = clearToastsHandler
                    ?? throw new InvalidOperationException("The main window is not ready to clear toasts.");
                var cleared = handler()
                    .WaitAsync(TimeSpan.FromSeconds(5))
                    .GetAwaiter()
                    .GetResult();
                WriteCommandResponse(commandPath, token, "ok", "cleared=" + cleared);
            }
            else if (string.Equals(command, "show-number-input-probe", StringComparison.OrdinalIgnoreCase))
            {
                // Same blocking wait, with a 10 s limit.
                AutomationNumberInputProbe.ShowAsync()
                    .WaitAsync(TimeSpan.FromSeconds(10))
                    .GetAwaiter()
                    .GetResult();
                WriteCommandResponse(commandPath, token, "ok", "opened");
            }
            else if (command.StartsWith("number-input-probe:", StringComparison.Ordinal))
            {
                // Everything after the prefix, which may be empty, goes to the probe. This prefix
                // match is case-sensitive, unlike the other commands.
                var detail = command["number-input-probe:".Length..];
                AutomationNumberInputProbe.UpdateAsync(detail)
                    .WaitAsync(TimeSpan.FromSeconds(10))
                    .GetAwaiter()
                    .GetResult();
                WriteCommandResponse(commandPath, token, "ok", "updated");
            }
            else
            {
                // An unknown command still records its token below, so it is answered only once.
                WriteCommandResponse(commandPath, token, "error", "Unknown automation command: " + command);
            }

            // Reached only when nothing above threw.
            lastProcessedCommandToken = token;
        }
        catch (Exception ex)
        {
            if (!string.IsNullOrWhiteSpace(token))
            {
                WriteCommandResponse(commandPath, token, "error", ex.GetType().Name + ": " + ex.Message);
            }
        }
        finally
        {
            // Releases the guard on every exit path, the early returns included, so the next tick
            // can run.
            Volatile.Write(ref isProcessingCommand, 0);
        }
    }

    /// <summary>
    /// Requests one large-object-heap compaction, collects all generations, runs pending
    /// finalizers, then collects again. The second pass reclaims objects released by those
    /// finalizers before memory is measured.
    /// </summary>
    private static void ForceFullGarbageCollection()
    {
        GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, blocking: true, compacting: true);
        GC.WaitForPendingFinalizers();
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, blocking: true, compacting: true);
    }

    /// <summary>
    /// Builds a ';'-separated key=value list whose nested lists use '~'. That is why commas in the
    /// live-instance snapshot become '~'.
    /// </summary>
    private static string GetCurrentProcessMemorySummary()
    {
        using var process = Process.GetCurrentProcess();
        // Refresh makes the Process properties report current values instead of values cached
        // earlier.
        process.Refresh();

        var summary =
            "privateBytes=" + process.PrivateMemorySize64
            + ";workingSetBytes=" + process.WorkingSet64
            + ";gcHeapBytes=" + GC.GetTotalMemory(forceFullCollection: false)
            + ";gcCommittedBytes=" + GC.GetGCMemoryInfo().TotalCommittedBytes;

        var liveInstances = LiveInstanceTracker.GetSnapshot().Replace(',', '~');
        if (!string.IsNullOrEmpty(liveInstances))
        {
            summary += ";liveInstances=" + liveInstances;
        }

        // Process handle counts by handle type, with Mutant handles counted by name.
        var (handleTypes, mutantNames) = GetHandleCensus();
        if (!string.IsNullOrEmpty(handleTypes))
        {
            summary += ";handleTypes=" + handleTypes;
        }

        if (!string.IsNullOrEmpty(mutantNames))
        {
            summary += ";mutantNames=" + mutantNames;
        }

        return summary;
    }

    /// <summary>
    /// StatusInfoLengthMismatch is the status that means the buffer was too small. At most
    /// MaxMutantNameQueries Mutant handles get a name query in each census.
    /// </summary>
    private const int SystemExtendedHandleInformationClass = 64;
    private const int ObjectNameInformationClass = 1;
    private const int ObjectTypeInformationClass = 2;
    private const uint StatusInfoLengthMismatch = 0xC0000004;
    private const int MaxMutantNameQueries = 512;

    /// <summary>
    /// Managed mirror of one extended handle-table entry. Marshal.SizeOf of this sequential layout
    /// is the stride used to walk the native table, so the fields must match it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SystemHandleTableEntryInfoEx
    {
        public IntPtr Object;
        public IntPtr UniqueProcessId;
        public IntPtr HandleValue;
        public uint GrantedAccess;
        public ushort CreatorBackTraceIndex;
        public ushort ObjectTypeIndex;
        public uint HandleAttributes;
        public uint Reserved;
    }

    /// <summary>
    /// Reads the system-wide handle table, keeps this process's entries and counts them per type
    /// index, naming each type through one sample handle. It returns "Name:count" pairs joined by
    /// '~' in descending count, plus up to 15 "name#count" pairs for Mutant handles. Any exception
    /// returns two empty strings.
    /// </summary>
    private static (string HandleTypes, string MutantNames) GetHandleCensus()
    {
        IntPtr buffer = IntPtr.Zero;
        try
        {
            uint status;
            var bufferSize = 1 << 22; // 4 MB
            do
            {
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                }

                buffer = Marshal.AllocHGlobal(bufferSize);
                status = NtQuerySystemInformation(
                    SystemExtendedHandleInformationClass,
                    buffer,
                    bufferSize,
                    out var returnLength);
                if (status == StatusInfoLengthMismatch)
                {
                    // Grows to the larger of the reported length plus 1 MB or double the size,
                    // since the handle table can change between calls. Starting from 4 MB, a
                    // reported 6 MB gives max(7, 8) = 8 MB, and a reported 9 MB gives 10 MB.
                    bufferSize = Math.Max(returnLength + (1 << 20), bufferSize * 2);
                }
            }
            while (status == StatusInfoLengthMismatch);

            // Any other non-zero status is treated as failure.
            if (status != 0)
            {
                return (string.Empty, string.Empty);
            }

            var currentProcessId = Environment.ProcessId;
            // The handle count is followed by a pointer-sized field; the entries start after both.
            var handleCount = Marshal.ReadIntPtr(buffer).ToInt64();
            var entrySize = Marshal.SizeOf<SystemHandleTableEntryInfoEx>();
            var entriesStart = buffer + IntPtr.Size * 2;

            var typeCounts = new Dictionary<ushort, int>();
            var sampleHandleByTypeIndex = new Dictionary<ushort, IntPtr>();
            var mutantHandles = new Dictionary<ushort, List<IntPtr>>();
            // The index is a long, so i * entrySize is computed in 64-bit arithmetic.
            for (var i = 0L; i < handleCount; i++)
            {
                var entry = Marshal.PtrToStructure<SystemHandleTableEntryInfoEx>(entriesStart + (IntPtr)(i * entrySize));
                if (entry.UniqueProcessId != currentProcessId)
                {
                    continue;
                }

                typeCounts[entry.ObjectTypeIndex] = typeCounts.TryGetValue(entry.ObjectTypeIndex, out var count)
                    ? count + 1
                    : 1;
                // TryAdd keeps the first handle seen for each type, which later serves to look up
                // the type's name.
                sampleHandleByTypeIndex.TryAdd(entry.ObjectTypeIndex, entry.HandleValue);

                // Every handle of the process is grouped by type index here; only the group whose
                // type resolves to Mutant is read later.
                if (!mutantHandles.TryGetValue(entry.ObjectTypeIndex, out var handles))
                {
                    handles = new List<IntPtr>();
                    mutantHandles[entry.ObjectTypeIndex] = handles;
                }

                handles.Add(entry.HandleValue);
            }

            var typeNamesByIndex = typeCounts.Keys.ToDictionary(
                typeIndex => typeIndex,
                typeIndex => ResolveHandleTypeName(sampleHandleByTypeIndex[typeIndex], typeIndex));

            var handleTypes = string.Join(
                '~',
                typeCounts
                    .OrderByDescending(pair => pair.Value)
                    .Select(pair => typeNamesByIndex[pair.Key] + ":" + pair.Value));

            var mutantNames = string.Empty;
            // When no type is named Mutant, FirstOrDefault yields a default pair with key 0, so
            // the check below treats 0 as "not found".
            var mutantTypeIndex = typeNamesByIndex
                .FirstOrDefault(pair => string.Equals(pair.Value, "Mutant", StringComparison.OrdinalIgnoreCase)).Key;
            if (mutantTypeIndex != 0 && mutantHandles.TryGetValue(mutantTypeIndex, out var indexedMutantHandles))
            {
                var nameCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                // Each handle costs one native query. Names are counted ignoring case, and
                // failures appear as "(query-failed)" or "(unnamed)" entries.
                foreach (var handle in indexedMutantHandles.Take(MaxMutantNameQueries))
                {
                    var name = ResolveHandleObjectName(handle);
                    nameCounts[name] = nameCounts.TryGetValue(name, out var count) ? count + 1 : 1;
                }

                // Keeps the 15 most frequent names, for example "Foo#3~(unnamed)#2".
                mutantNames = string.Join(
                    '~',
                    nameCounts
                        .OrderByDescending(pair => pair.Value)
                        .Take(15)
                        .Select(pair => pair.Key + "#" + pair.Value));
            }

            return (handleTypes, mutantNames);
        }
        catch
        {
            return (string.Empty, string.Empty);
        }
        finally
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

    /// <summary>
    /// Reads the object name into a fixed 2048-byte buffer. Any non-zero status or exception yields
    /// "(query-failed)", and a missing or empty name yields "(unnamed)".
    /// </summary>
    private static string ResolveHandleObjectName(IntPtr handle)
    {
        IntPtr buffer = IntPtr.Zero;
        try
        {
            buffer = Marshal.AllocHGlobal(2048);
            var status = NtQueryObject(handle, ObjectNameInformationClass, buffer, 2048, out _);
            if (status != 0)
            {
                return "(query-failed)";
            }

            // OBJECT_NAME_INFORMATION is a UNICODE_STRING { Length, MaxLength, pad, Buffer }.
            var nameLength = Marshal.ReadInt16(buffer);
            var namePointer = Marshal.ReadIntPtr(buffer + IntPtr.Size);
            if (namePointer == IntPtr.Zero || nameLength <= 0)
            {
                return "(unnamed)";
            }

            // The length is in bytes, so it is halved to get UTF-16 characters; for example, 24
            // bytes gives 12 characters.
            var name = Marshal.PtrToStringUni(namePointer, nameLength / 2) ?? "(unnamed)";
            // Replaces the separators of the summary and response formats with '_' so that a name
            // cannot split a field. The result is then cut to 120 characters.
            foreach (var unsafeChar in new[] { ';', '=', '~', ',', '#', '|' })
            {
                name = name.Replace(unsafeChar, '_');
            }

            return name.Length > 120 ? name[..120] : name;
        }
        catch
        {
            return "(query-failed)";
        }
        finally
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

    /// <summary>
    /// Reads the type name from the same UNICODE_STRING layout. Any failure falls back to "Type"
    /// plus the index, so index 7 gives "Type7".
    /// </summary>
    private static string ResolveHandleTypeName(IntPtr sampleHandle, ushort typeIndex)
    {
        IntPtr buffer = IntPtr.Zero;
        try
        {
            buffer = Marshal.AllocHGlobal(1024);
            var status = NtQueryObject(sampleHandle, ObjectTypeInformationClass, buffer, 1024, out _);
            if (status != 0)
            {
                return "Type" + typeIndex;
            }

            var nameLength = Marshal.ReadInt16(buffer);
            var namePointer = Marshal.ReadIntPtr(buffer + IntPtr.Size);
            return namePointer != IntPtr.Zero && nameLength > 0
                ? Marshal.PtrToStringUni(namePointer, nameLength / 2) ?? "Type" + typeIndex
                : "Type" + typeIndex;
        }
        catch
        {
            return "Type" + typeIndex;
        }
        finally
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

    /// <summary>
    /// Overwrites "&lt;command path&gt;.response" with token|status|detail and a UTC round-trip
    /// timestamp. Write errors are swallowed.
    /// </summary>
    private static void WriteCommandResponse(string commandPath, string token, string status, string? detail)
    {
        try
        {
            File.WriteAllText(commandPath + ".response", token + "|" + status + "|" + detail + "|" + DateTimeOffset.UtcNow.ToString("O"));
        }
        catch
        {
        }
    }

    private static string? EmptyToNull(string? value)
    {
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }

    /// <summary>
    /// Only "1" and "true" in any case count, so values like "yes" or "on" are false.
    /// </summary>
    private static bool IsTruthy(string? value)
    {
        return string.Equals(value, "1", StringComparison.OrdinalIgnoreCase)
            || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }
}
