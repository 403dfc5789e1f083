/*
 * Builds a separate test window of numeric input and display controls for UI automation, then lets
 * automation change those controls by sending string commands. ShowAsync runs on the main window's
 * dispatcher. It wires property-changed callbacks that copy control values into text blocks with
 * fixed automation ids, and it stores the command handler in a static field. UpdateAsync sends one
 * command to that handler on the UI thread. Both return tasks that finish when the dispatched work
 * ends, or fail with its exception; ShowAsync must succeed before UpdateAsync, and closing the
 * window clears the handler so the probe can open again.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Shared.Helpers;
using Windows.Graphics;
using Windows.UI;

namespace BRALEREX.ElneRa.WinUI.Helpers;

internal static class AutomationNumberInputProbe
{
    /// <summary>
    /// Holds the command handler of the open probe window, and is the only state that ShowAsync and
    /// UpdateAsync share; null means no probe is open. It is read and written only inside
    /// dispatcher callbacks.
    /// </summary>
    private static Action<string>? updateProbe;

    public static Task ShowAsync()
    {
        if (!AutomationTestHooks.IsAutomationEnabled())
        {
            throw new InvalidOperationException("Input probe requires automation mode.");
        }

        // RunContinuationsAsynchronously keeps awaiting code from running inline on the UI thread
        // when the result is set inside the dispatched lambda.
        var ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        var window = AppControl.GetMainWindow();
        if (!window.DispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                // The check runs on the UI thread, so two queued opens are handled one after the
                // other; the second open fails through its task instead of building a second
                // window.
                if (updateProbe is not null)
                {
                    throw new InvalidOperationException("The input probe is already open.");
                }

                NumberValueControl number = new()
                {
                    Title = "Offset input",
                    Value = 100.1234,
                    FractionDigits = 3,
                    Min = -1000
                };
                SimpleNumberValueControl simple = new()
                {
                    Title = "Simple input",
                    Value = 200.1234,
                    ShowZero = true
                };
                var numberState = Text("ProbeRawValue");
                var offsetState = Text("ProbeOffset");
                var simpleState = Text("ProbeSimpleValue");

                void UpdateState()
                {
                    // The "R" format with invariant culture gives round-trippable text with a
                    // period as decimal separator, so automation can compare exact doubles in any
                    // locale.
                    numberState.Text = number.Value.ToString("R", CultureInfo.InvariantCulture);
                    offsetState.Text = number.OffsetValue.ToString("R", CultureInfo.InvariantCulture);
                    simpleState.Text = simple.Value.ToString("R", CultureInfo.InvariantCulture);
                }

                number.RegisterPropertyChangedCallback(NumberValueControl.ValueProperty, (_, _) => UpdateState());
                number.RegisterPropertyChangedCallback(NumberValueControl.OffsetValueProperty, (_, _) => UpdateState());
                simple.RegisterPropertyChangedCallback(SimpleNumberValueControl.ValueProperty, (_, _) => UpdateState());
                // The id goes on the named inner element so automation can type into the real box;
                // if that element cannot be found yet, this throws and ShowAsync's task fails.
                SetElementAutomationId(number, "_numberBox", "ProbeNumber");
                SetElementAutomationId(simple, "_numberBox", "ProbeSimple");

                StackPanel panel = new() { Spacing = 8 };
                panel.Children.Add(number);
                panel.Children.Add(simple);
                panel.Children.Add(numberState);
                panel.Children.Add(offsetState);
                panel.Children.Add(simpleState);

                // The counter is captured by UpdateControls and shifts values further on each
                // source update; for example, the second update sets 100.1234 + 2 × 0.00001 =
                // 100.12342.
                var update = 0;
                void UpdateControls(string command)
                {
                    switch (command)
                    {
                        case "ProbeUpdateSource":
                            update++;
                            number.Value = 100.1234 + update * 0.00001;
                            simple.Value = 200.1234 + update * 0.00001;
                            break;
                        case "ProbeUpdateOffset":
                            number.OffsetValue = 10.25;
                            break;
                        case "ProbeUpdatePrecision":
                            number.FractionDigits = 1;
                            break;
                        case "ProbeReload":
                            // Reinsertion is queued for a later dispatcher pass, so the control
                            // really leaves the tree before it returns at index 0. The command's
                            // task completes before the reinsertion runs.
                            panel.Children.Remove(number);
                            window.DispatcherQueue.TryEnqueue(() => panel.Children.Insert(0, number));
                            break;
                        default:
                            // UpdateAsync's catch turns this exception into a faulted task.
                            throw new InvalidOperationException("Unknown input probe update: " + command);
                    }
                }

                // Keeping one delegate instance lets the Closed handler compare by reference and
                // clear the field only if it still belongs to this window.
                Action<string> updateControls = UpdateControls;

                ValueDisplay identifier = new() { Title = "Identifier", Value = "-000" };
                ValueDisplay boxedIdentifier = new() { Title = "Boxed identifier", Value = "-0.0", ShowBoxed = true };
                ValueDisplay numericZero = new() { Title = "Numeric zero", Value = NumberDisplayFormat.Format(-0.000212, 3) };
                SetElementAutomationId(identifier, "ValueTextBlock", "ProbeIdentifier");
                SetElementAutomationId(boxedIdentifier, "ValueTextBox", "ProbeBoxedIdentifier");
                SetElementAutomationId(numericZero, "ValueTextBlock", "ProbeNumericZero");
                panel.Children.Add(identifier);
                panel.Children.Add(boxedIdentifier);
                panel.Children.Add(numericZero);

                // The callbacks fire only on later changes, so the text blocks are filled once
                // here.
                UpdateState();
                var fixture = new Window { Title = "Numeric input regression fixture" };
                fixture.Content = new ScrollViewer { Content = panel, Padding = new(24) };
                panel.Children.Add(Button("ProbeClose", "Close fixture", fixture.Close));
                fixture.Closed += (_, _) =>
                {
                    if (ReferenceEquals(updateProbe, updateControls))
                    {
                        updateProbe = null;
                    }

                    // Reactivates the main window after the fixture closes.
                    window.Activate();
                };
                fixture.AppWindow.Resize(new(720, 900));
                fixture.Activate();
                // The handler is published only after every step above succeeded, so an exception
                // leaves the field null and a later ShowAsync can retry.
                updateProbe = updateControls;
                ready.TrySetResult(true);
            }
            catch (Exception ex)
            {
                ready.TrySetException(ex);
            }
        }))
        {
            // If the dispatcher refuses the work, the task faults at once instead of never
            // completing.
            ready.TrySetException(new InvalidOperationException("The UI dispatcher is unavailable."));
        }

        return ready.Task;
    }

    public static Task UpdateAsync(string command)
    {
        if (!AutomationTestHooks.IsAutomationEnabled())
        {
            throw new InvalidOperationException("Input probe requires automation mode.");
        }

        // The same completion pattern as ShowAsync applies: success, handler exception and
        // dispatcher refusal each settle this task exactly once.
        var completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        var window = AppControl.GetMainWindow();
        if (!window.DispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                (updateProbe ?? throw new InvalidOperationException("The input probe is not open.")).Invoke(command);
                completed.TrySetResult(true);
            }
            catch (Exception ex)
            {
                completed.TrySetException(ex);
            }
        }))
        {
            completed.TrySetException(new InvalidOperationException("The UI dispatcher is unavailable."));
        }

        return completed.Task;
    }

    /// <summary>
    /// Creates an empty text block whose text UpdateState fills later; automation finds it by the
    /// given id.
    /// </summary>
    private static TextBlock Text(string id)
    {
        TextBlock text = new();
        AutomationProperties.SetAutomationId(text, id);
        return text;
    }

    private static Button Button(string id, string label, Action action)
    {
        Button button = new() { Content = label };
        AutomationProperties.SetAutomationId(button, id);
        button.Click += (_, _) => action();
        return button;
    }

    /// <summary>
    /// Looks up a named part of the control and moves the automation id onto it; a missing name
    /// throws.
    /// </summary>
    private static void SetElementAutomationId(FrameworkElement control, string name, string automationId)
    {
        var element = control.FindName(name) as DependencyObject
            ?? throw new InvalidOperationException("Probe element was not initialized: " + name);
        AutomationProperties.SetAutomationId(element, automationId);
    }
}
