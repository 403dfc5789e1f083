/*
 * A numeric field with a title that shows Value plus OffsetValue in a NumberBox and lets the user
 * change it by typing or with increase and decrease buttons. Every dependency property that
 * affects the shown number (Value, OffsetValue, FractionDigits, IsInteger) routes through
 * UpdateDisplayedValue, which writes to the box through NumberBoxDisplayFormatting. A re-entrancy
 * flag stops that write from echoing back as user input. Button steps are rounded, or truncated to
 * whole numbers when IsInteger is set, and clamped to Min or Max.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Helpers;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class NumberValueControl : UserControl
{
    public NumberValueControl()
    {
        // InitializeComponent must run first, because it creates _numberBox, which the formatting
        // helper wraps. The lambda is evaluated on each use, so later FractionDigits or IsInteger
        // changes reach the helper without rebuilding it.
        InitializeComponent();
        numberFormatting = new NumberBoxDisplayFormatting(_numberBox, () => GetDisplayedFractionDigits());
        // Pushes the default Value and OffsetValue (both 0) into the box so it is not left empty.
        UpdateDisplayedValue();
    }

    #region Properties

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        name: nameof(Title),
        propertyType: typeof(string),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(string.Empty));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly DependencyProperty FractionDigitsProperty =
        DependencyProperty.Register(
            name: nameof(FractionDigits),
            propertyType: typeof(int),
            ownerType: typeof(NumberValueControl),
            typeMetadata: new PropertyMetadata(2, OnFractionDigitsPropertyChanged)
        );

    public int FractionDigits
    {
        get => (int)GetValue(FractionDigitsProperty);
        set => SetValue(FractionDigitsProperty, value);
    }

    private static void OnFractionDigitsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var instance = (NumberValueControl)d;
        // The formatter is updated before the value is redrawn, so the redraw already uses the new
        // digit count.
        instance.UpdateFormatter();
        instance.UpdateDisplayedValue();
    }

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        name: nameof(Value),
        propertyType: typeof(double),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(
            defaultValue: 0.0,
            propertyChangedCallback: OnValuePropertyChanged
        ));

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var instance = (NumberValueControl)d;
        instance.UpdateDisplayedValue();
    }

    public static readonly DependencyProperty OffsetValueProperty = DependencyProperty.Register(
        name: nameof(OffsetValue),
        propertyType: typeof(double),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(
            defaultValue: 0.0,
            propertyChangedCallback: OnOffsetValuePropertyChanged
        ));

    public double OffsetValue
    {
        get => (double)GetValue(OffsetValueProperty);
        set => SetValue(OffsetValueProperty, value);
    }

    private static void OnOffsetValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var instance = (NumberValueControl)d;
        instance.UpdateDisplayedValue();
    }

    public static readonly DependencyProperty StepProperty = DependencyProperty.Register(
        name: nameof(Step),
        propertyType: typeof(double),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(1.0));

    public double Step
    {
        get => (double)GetValue(StepProperty);
        set => SetValue(StepProperty, value);
    }

    /// <summary>
    /// With the default Min of 0, the decrease button clamps at zero, so negative values can't be
    /// reached by stepping down.
    /// </summary>
    public static readonly DependencyProperty MinProperty = DependencyProperty.Register(
        name: nameof(Min),
        propertyType: typeof(double),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(0.0));

    public double Min
    {
        get => (double)GetValue(MinProperty);
        set => SetValue(MinProperty, value);
    }

    /// <summary>
    /// double.MaxValue as the default leaves the increase button effectively unbounded.
    /// </summary>
    public static readonly DependencyProperty MaxProperty = DependencyProperty.Register(
        name: nameof(Max),
        propertyType: typeof(double),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(double.MaxValue));

    public double Max
    {
        get => (double)GetValue(MaxProperty);
        set => SetValue(MaxProperty, value);
    }

    public static readonly DependencyProperty EnableInputProperty = DependencyProperty.Register(
        name: nameof(EnableInput),
        propertyType: typeof(bool),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(true));

    public bool EnableInput
    {
        get => (bool)GetValue(EnableInputProperty);
        set => SetValue(EnableInputProperty, value);
    }

    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
        name: nameof(Orientation),
        propertyType: typeof(Orientation),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(Orientation.Horizontal));

    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public static readonly DependencyProperty HorizontalTitleSizeProperty =
        DependencyProperty.Register(
            name: nameof(HorizontalTitleSize),
            propertyType: typeof(GridLength),
            ownerType: typeof(NumberValueControl),
            typeMetadata: new PropertyMetadata(
                new GridLength(3, GridUnitType.Star)
            )
        );

    public GridLength HorizontalTitleSize
    {
        get => (GridLength)GetValue(HorizontalTitleSizeProperty);
        set => SetValue(HorizontalTitleSizeProperty, value);
    }

    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register(
        name: nameof(AutoValueSize),
        propertyType: typeof(bool),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(false));

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    public static readonly DependencyProperty IsIntegerProperty = DependencyProperty.Register(
        name: nameof(IsInteger),
        propertyType: typeof(bool),
        ownerType: typeof(NumberValueControl),
        typeMetadata: new PropertyMetadata(false, OnFractionDigitsPropertyChanged));

    public bool IsInteger
    {
        get => (bool)GetValue(IsIntegerProperty);
        set => SetValue(IsIntegerProperty, value);
    }

    #endregion

    /// <summary>
    /// FractionDigits on this formatter is only written by UpdateFormatter, which runs when
    /// FractionDigits or IsInteger changes.
    /// </summary>
    public DisplayNumberFormatter Formatter = new();
    private const int MaxDisplayedFractionDigits = 3;
    /// <summary>
    /// True only while UpdateDisplayedValue writes to the box, so the resulting ValueChanged event
    /// is ignored.
    /// </summary>
    private bool _isUpdatingNumberBox;
    private readonly NumberBoxDisplayFormatting numberFormatting;

    //=== EVENT HANDLERS ===
    private void Decrease_Click(object sender, RoutedEventArgs e)
    {
        double newStep = 0;

        if (IsInteger)
        {
            // Value is rounded and Step is truncated. For example, Value 4.6 and Step 1.5 give 5 -
            // 1 = 4. Math.Round uses banker's rounding by default, so 2.5 rounds to 2.
            newStep = (int)Math.Round(Value) - (int)Step;
        }
        else
        {
            // Rounding removes binary drift. For example, 0.1 + 0.2 would otherwise give
            // 0.30000000000000004, and rounding yields 0.3.
            newStep = RoundStep(Value - Step);
        }

        // Only the lower bound is enforced on decrease. A value already above Max stays above it.
        if (newStep < Min)
        {
            newStep = Min;
        }

        Value = newStep;
    }

    private void Increase_Click(object sender, RoutedEventArgs e)
    {
        double newStep = 0;

        if (IsInteger)
        {
            newStep = (int)Math.Round(Value) + (int)Step;
        }
        else
        {
            newStep = RoundStep(Value + Step);
        }

        // Only the upper bound is enforced on increase.
        if (newStep > Max)
        {
            newStep = Max;
        }

        Value = newStep;
    }

    /// <summary>
    /// Always rounds to 3 decimals, independent of FractionDigits, so the stored Value can hold
    /// more precision than the box shows.
    /// </summary>
    private double RoundStep(double newStep)
    {
        return Math.Round(newStep, MaxDisplayedFractionDigits);
    }

    private void OnNumberBoxValueChanged(NumberBox sender, NumberBoxValueChangedEventArgs args)
    {
        // NumberBox reports NaN when its text is cleared; that case is skipped, so Value keeps its
        // last number.
        if (_isUpdatingNumberBox || double.IsNaN(sender.Value))
        {
            return;
        }

        // The box shows Value + OffsetValue, so the offset is removed here. For example, typing 12
        // with OffsetValue 2 stores 10. Setting Value re-enters UpdateDisplayedValue, which
        // rewrites the box under the guard flag.
        Value = sender.Value - OffsetValue;
    }

    private void UpdateDisplayedValue()
    {
        // Property callbacks can fire before the named element exists.
        if (_numberBox is null)
        {
            return;
        }

        _isUpdatingNumberBox = true;
        try
        {
            // numberFormatting is assigned only after InitializeComponent returns. Any update
            // before that writes the raw sum straight to the box.
            if (numberFormatting is not null)
            {
                numberFormatting.SetValue(Value + OffsetValue);
            }
            else
            {
                _numberBox.Value = Value + OffsetValue;
            }
        }
        finally
        {
            // Resetting in finally keeps user input from being ignored permanently if the write
            // throws.
            _isUpdatingNumberBox = false;
        }
    }

    private void UpdateFormatter()
    {
        Formatter.FractionDigits = GetDisplayedFractionDigits();
        // Refresh re-applies the display formatting after the digit count changes.
        numberFormatting?.Refresh();
    }

    private int GetDisplayedFractionDigits()
    {
        if (IsInteger)
        {
            return 0;
        }

        // Clamps to 0 to 3. For example, FractionDigits 5 gives 3, and -1 gives 0.
        return Math.Min(Math.Max(FractionDigits, 0), MaxDisplayedFractionDigits);
    }
}
