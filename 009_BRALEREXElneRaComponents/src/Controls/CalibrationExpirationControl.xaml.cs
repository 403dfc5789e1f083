/*
 * Derives a calibration status from two date strings. Setting MeasuredAt or Deadline fires a
 * change callback that runs UpdateStatus, which stores the result in the Status dependency
 * property. The result is one of MeasureExpired, DeadlineExpired or Ready.
 */
using System;
#nullable enable
using System.Globalization;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class CalibrationExpirationControl : Microsoft.UI.Xaml.Controls.UserControl
{
    public CalibrationExpirationControl()
    {
        this.InitializeComponent();
    }

    private bool IsExpiredAt(DateTime date)
    {
        // Strict comparison, so a calibration that expires exactly on the given date still counts
        // as valid on that date.
        return ExpirationDate < date;
    }

    /// <summary>
    /// A null or unparseable string yields DateTime.MinValue rather than throwing.
    /// </summary>
    private DateTime MeasuredAtDate => DateTime.TryParse(MeasuredAt, CultureInfo.InvariantCulture, out var dt) ? dt : DateTime.MinValue;
    private DateTime DeadlineDate => DateTime.TryParse(Deadline, CultureInfo.InvariantCulture, out var dt) ? dt : DateTime.MinValue;
    
    /// <summary>
    /// A measurement taken 20 days ago expires 8 days from now. An unparsed MeasuredAt gives
    /// MinValue plus 28 days, which lies long before today.
    /// </summary>
    private DateTime ExpirationDate => MeasuredAtDate.AddDays(28);
    
    public static readonly global::Microsoft.UI.Xaml.DependencyProperty MeasuredAtProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
        nameof(MeasuredAt), typeof(string),
        typeof(BRALEREX.ElneRa.Components.Controls.CalibrationExpirationControl), new Microsoft.UI.Xaml.PropertyMetadata(default, 
            propertyChangedCallback: static (s, _) =>
            {
                // Status is recomputed here and again whenever Deadline changes.
                if (s is CalibrationExpirationControl control)
                {
                    control.UpdateStatus();
                }
            }));
    public static readonly global::Microsoft.UI.Xaml.DependencyProperty DeadlineProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
        nameof(Deadline), typeof(string),
        typeof(BRALEREX.ElneRa.Components.Controls.CalibrationExpirationControl), new Microsoft.UI.Xaml.PropertyMetadata(default,
            propertyChangedCallback: static (s, _) =>
            {
                if (s is CalibrationExpirationControl control)
                {
                    control.UpdateStatus();
                }
            }));

    private void UpdateStatus()
    {
        // Only the date part of the current time is used, so a calibration expiring today stays
        // valid for the whole of today.
        if (IsExpiredAt(DateTime.Now.Date))
        {
            Status = "MeasureExpired";
            return;
        }

        // With expiry 8 days from now and a deadline 10 days from now, this branch is taken. An
        // unparsed Deadline is MinValue, which never exceeds the expiry, so it gives Ready.
        if (IsExpiredAt(DeadlineDate))
        {
            Status = "DeadlineExpired";
            return;
        }

        Status = "Ready";
    }

    public string MeasuredAt
    {
        get => (string)GetValue(MeasuredAtProperty);
        set => SetValue(MeasuredAtProperty, value);
    }
    
    public string Deadline
    {
        get => (string)GetValue(DeadlineProperty);
        set => SetValue(DeadlineProperty, value);
    }
    
    public static readonly global::Microsoft.UI.Xaml.DependencyProperty StatusProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
        nameof(Status), typeof(string),
        typeof(BRALEREX.ElneRa.Components.Controls.CalibrationExpirationControl), new Microsoft.UI.Xaml.PropertyMetadata(default));
    
    /// <summary>
    /// This stays null until MeasuredAt or Deadline is first set.
    /// </summary>
    private string Status
    {
        get => (string)GetValue(StatusProperty);
        set => SetValue(StatusProperty, value);
    }
}
