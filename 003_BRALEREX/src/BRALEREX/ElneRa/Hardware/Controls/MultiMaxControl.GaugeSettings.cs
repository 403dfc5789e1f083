/*
 * Builds gauge setting commands from the control's Settings and sends them to the MultiMax device
 * in one batch, and shuts down the control's communication when it closes.
 * ApplySettingsToGaugeAsync turns each set Settings value into a CommandArgument, optionally
 * skipping values that already match the view model, then makes a single SetMultipleAsync call.
 * StopControlCommunicationOnCloseAsync cancels the shared _ctsControl source, awaits
 * CancelControlCommunicationAsync, then clears and disposes that source.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware.Interfaces;

namespace BRALEREX.ElneRa.Hardware.Controls;

public sealed partial class MultiMaxControl : UserControl
{
    /// <summary>
    /// Returns false without touching the device when Settings is null or no argument is collected,
    /// and true once the batch is sent; skipMatchingValues drops each value that
    /// MatchesCommandValue reports as equal to the view model's current one.
    /// </summary>
    private async Task<bool> ApplySettingsToGaugeAsync(CancellationToken ct, bool skipMatchingValues = false) {
        if(Settings is null) return false;

        var commandArguments = new List<CommandArgument>();

        if(Settings.Polarity is not null) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Polarity, (int)Settings.Polarity, typeof(Polarity)))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Polarity, Settings.Polarity.Value));
        }

        // Width and Delay are sent only when IsPositiveFinite accepts them; Gain, Gate and
        // ApxLength are sent whenever they have a value.
        if(Settings.Width is double width && IsPositiveFinite(width)) {
            // Both sides are formatted with the invariant culture, so 2.5 becomes "2.5" on any
            // locale and the comparison and device text agree.
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Range.ToString(CultureInfo.InvariantCulture), Settings.Width.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Range, Settings.Width.Value.ToString(CultureInfo.InvariantCulture)));
        }

        if(Settings.Delay is double delay && IsPositiveFinite(delay)) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Delay.ToString(CultureInfo.InvariantCulture), Settings.Delay.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Delay, Settings.Delay.Value.ToString(CultureInfo.InvariantCulture)));
        }

        if(Settings.Gain is double gain) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Gain.ToString(CultureInfo.InvariantCulture), Settings.Gain.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Gain, Settings.Gain.Value.ToString(CultureInfo.InvariantCulture)));
        }

        if(Settings.Gate is double gate) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Gate1.ToString(CultureInfo.InvariantCulture), Settings.Gate.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Gate1, Settings.Gate.Value.ToString(CultureInfo.InvariantCulture)));
        }

        if(Settings.Threshold is not null) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.Thresh1.ToString(CultureInfo.InvariantCulture), Settings.Threshold.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.Thresh1, Settings.Threshold.Value));
        }

        if(Settings.ApxLength is double apxLength) {
            if(!skipMatchingValues || !MatchesCommandValue(viewModel?.ApproxLen.ToString(CultureInfo.InvariantCulture), Settings.ApxLength.Value.ToString(CultureInfo.InvariantCulture), null))
                commandArguments.Add(new CommandArgument(MultiMaxCommand.ApproxLen, Settings.ApxLength.Value.ToString(CultureInfo.InvariantCulture)));
        }

        if(commandArguments.Count == 0) return false;

        // All collected settings go out in one call instead of one call per setting.
        await MultiMax.SetMultipleAsync(ct, commandArguments.ToArray());
        return true;
    }

    private async Task StopControlCommunicationOnCloseAsync() {
        // Capturing the source lets the finally block dispose exactly this instance even if
        // _ctsControl is replaced during the await.
        var ctsControl = _ctsControl;
        try
        {
            try
            {
                // Any exception from Cancel is swallowed so the communication shutdown below still
                // runs.
                ctsControl?.Cancel();
            }
            catch
            {
            }

            await CancelControlCommunicationAsync();
        }
        finally
        {
            // The field is cleared only when it still holds the captured source, leaving a newer
            // one in place.
            if(ReferenceEquals(_ctsControl, ctsControl))
                _ctsControl = null;
            ctsControl?.Dispose();
        }
    }
}
