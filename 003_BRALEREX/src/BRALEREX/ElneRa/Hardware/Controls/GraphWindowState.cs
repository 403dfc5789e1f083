/*
 * Keeps the graph's delay and range window in step with what the hardware has applied, using a
 * revision counter so that late acknowledgements cannot override newer edits. Seed and
 * SynchronizeHardware set a known window. BeginEdit invalidates the accepted window. PrepareBatch
 * builds a candidate snapshot from a command batch, and Acknowledge records it as applied. It is
 * accepted only when its revision is still current and no pending resynchronization rules out a
 * partial write. The accepted snapshot is published with Volatile so readers skip the lock, while
 * all other state changes under _sync.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;

namespace BRALEREX.ElneRa.Hardware.Controls;

internal sealed class GraphWindowState
{
    private readonly object _sync = new object();
    /// <summary>
    /// Bumped by Seed, BeginEdit, Reset and a changing SynchronizeHardware; a snapshot is accepted
    /// only while its revision still equals this.
    /// </summary>
    private long _revision;
    /// <summary>
    /// Last window believed written to the hardware, kept even when it is stale.
    /// </summary>
    private GraphWindowSnapshot? _applied;
    /// <summary>
    /// Window the graph may rely on; null while an edit or resynchronization is outstanding.
    /// </summary>
    private GraphWindowSnapshot? _accepted;
    /// <summary>
    /// Once set, only a snapshot carrying both delay and range, or a hardware readback, clears it.
    /// </summary>
    private bool _hardwareSynchronizationRequired;

    public GraphWindowSnapshot Seed(double delay, double range, long connectionGeneration)
    {
        lock (this._sync)
        {
            var snapshot = new GraphWindowSnapshot(++this._revision,
                connectionGeneration,
                delay,
                range,
                WritesCompleteWindow: true);
            this._applied = snapshot;
            Volatile.Write(ref this._accepted, snapshot);
            this._hardwareSynchronizationRequired = false;
            return snapshot;
        }
    }

    public void BeginEdit(bool hardwareSynchronizationRequired = false)
    {
        lock (this._sync)
        {
            ++this._revision;
            Volatile.Write(ref this._accepted, null);
            this._hardwareSynchronizationRequired |= hardwareSynchronizationRequired;
        }
    }

    public GraphWindowSnapshot? PrepareBatch(IReadOnlyList<CommandArgument?> batch, long connectionGeneration)
    {
        if (batch is null)
        {
            return null;
        }

        lock (this._sync)
        {
            // Fields the batch leaves alone keep the last applied values; with nothing applied
            // they start as NaN, so a batch setting only one field fails IsValidWindow. Example:
            // applied delay 5 and range 10, batch holding only Range "20" gives delay 5, range 20,
            // WritesCompleteWindow false.
            var delay = this._applied?.DelayMm ?? double.NaN;
            var range = this._applied?.RangeMm ?? double.NaN;
            var hasChange = false;
            var sawDelay = false;
            var sawRange = false;

            foreach (var command in batch)
            {
                // Other commands and unparseable arguments are skipped; a later delay or range in
                // the batch replaces an earlier one.
                if (command?.Command == MultiMaxCommand.Delay && TryParseCommandValue(command.Argument, out var parsedDelay))
                {
                    delay = parsedDelay;
                    hasChange = true;
                    sawDelay = true;
                }
                else if (command?.Command == MultiMaxCommand.Range && TryParseCommandValue(command.Argument, out var parsedRange))
                {
                    range = parsedRange;
                    hasChange = true;
                    sawRange = true;
                }
            }

            // The current revision is reused without bumping, so any BeginEdit before Acknowledge
            // makes this snapshot stale.
            return hasChange && IsValidWindow(delay, range)
                ? new GraphWindowSnapshot(this._revision, connectionGeneration, delay, range, sawDelay && sawRange)
                : null;
        }
    }

    public void Acknowledge(GraphWindowSnapshot? snapshot)
    {
        if (snapshot is null)
        {
            return;
        }

        lock (this._sync)
        {
            // A different connection generation means the earlier applied values may not be on the
            // hardware.
            var synchronizationPending = this._hardwareSynchronizationRequired ||
                                         (this._applied is not null && this._applied.ConnectionGeneration != snapshot.ConnectionGeneration);
            // Recorded as applied even when stale, since the write did reach the hardware.
            this._applied = snapshot;
            // Example: with a generation change, a delay-only snapshot is not accepted and the
            // flag stays set; a delay-and-range one is accepted.
            if (snapshot.Revision == this._revision && (!synchronizationPending || snapshot.WritesCompleteWindow))
            {
                Volatile.Write(ref this._accepted, snapshot);
                this._hardwareSynchronizationRequired = false;
            }
            else if (synchronizationPending)
            {
                this._hardwareSynchronizationRequired = true;
            }
        }
    }

    public GraphWindowSnapshot? SynchronizeHardware(double delay, double range,
        long connectionGeneration, bool newerEditPending, out bool changed)
    {
        changed = false;
        if (!IsValidWindow(delay, range))
        {
            return null;
        }

        lock (this._sync)
        {
            // The readback becomes the applied window but is not accepted, because the pending
            // edit will supersede it.
            if (newerEditPending)
            {
                this._applied = new GraphWindowSnapshot(this._revision, connectionGeneration, delay, range, true);
                Volatile.Write(ref this._accepted, null);
                return null;
            }

            // A matching readback returns the same object, so IsCurrent still holds for earlier
            // captures and changed stays false.
            if (this._accepted is not null
                && this._accepted.ConnectionGeneration == connectionGeneration
                && this._accepted.DelayMm == delay
                && this._accepted.RangeMm == range)
            {
                this._applied = this._accepted;
                return this._accepted;
            }

            // The new revision makes any snapshot from an earlier PrepareBatch fail Acknowledge's
            // revision check.
            var snapshot = new GraphWindowSnapshot(++this._revision, connectionGeneration, delay, range, true);
            this._applied = snapshot;
            Volatile.Write(ref this._accepted, snapshot);
            this._hardwareSynchronizationRequired = false;
            changed = true;
            return snapshot;
        }
    }

    public GraphWindowSnapshot? CaptureAccepted()
    {
        return Volatile.Read(ref this._accepted);
    }

    public bool IsCurrent(GraphWindowSnapshot? snapshot)
    {
        // Compared by reference, so an equal-valued snapshot from another revision is not current.
        return snapshot is not null
               && ReferenceEquals(snapshot, Volatile.Read(ref this._accepted));
    }

    public bool NeedsHardwareRecovery(long connectionGeneration)
    {
        lock (this._sync)
        {
            return this._hardwareSynchronizationRequired ||
                   (this._applied is not null && this._applied.ConnectionGeneration != connectionGeneration);
        }
    }

    public void Reset()
    {
        lock (this._sync)
        {
            ++this._revision;
            this._applied = null;
            Volatile.Write(ref this._accepted, null);
            this._hardwareSynchronizationRequired = false;
        }
    }

    private static bool TryParseCommandValue(object? value, out double parsed)
    {
        var convertedValue = Convert.ToString(value, CultureInfo.InvariantCulture);
        // NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
        // separators.
        return double.TryParse(convertedValue,
            NumberStyles.Float,
            CultureInfo.InvariantCulture,
            out parsed);
    }

    private static bool IsValidWindow(double delay, double range)
    {
        // Rejects NaN, infinities, zero and negatives, which includes the NaN placeholders from
        // PrepareBatch.
        return double.IsFinite(delay) && delay > 0 && double.IsFinite(range) && range > 0;
    }
}
