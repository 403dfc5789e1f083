using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Runtime.InteropServices.WindowsRuntime;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class TwoValueDynamicGridControl : UserControl
{
    /// <summary>
    /// Identifies the TitleContent dependency property (left or top, depending on orientation).
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty TitleContentProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(TitleContent),
            typeof(Microsoft.UI.Xaml.UIElement),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(null));

    /// <summary>
    /// Identifies the ValueContent dependency property (right or bottom, depending on orientation).
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty ValueContentProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(ValueContent),
            typeof(Microsoft.UI.Xaml.UIElement),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(null));

    /// <summary>
    /// Identifies the Orientation dependency property.
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty OrientationProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(Orientation),
            typeof(Microsoft.UI.Xaml.Controls.Orientation),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(
                Microsoft.UI.Xaml.Controls.Orientation.Vertical,
                OnOrientationChanged));

    /// <summary>
    /// Identifies the HorizontalTitleSize dependency property.
    /// Controls the title column width in Horizontal orientation.
    /// Accepts Star ("3*"), Auto ("Auto"), or Pixel ("200") values.
    /// Default is 3*.
    /// Use Auto or a pixel value to size to a specific control (e.g. a ScanCountControl)
    /// rather than the remaining space.
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty HorizontalTitleSizeProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(HorizontalTitleSize),
            typeof(Microsoft.UI.Xaml.GridLength),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(
                new Microsoft.UI.Xaml.GridLength(3, Microsoft.UI.Xaml.GridUnitType.Star),
                OnHorizontalTitleSizeChanged));

    /// <summary>
    /// DependencyProperty for the AutoValueSize.
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty AutoValueSizeProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(AutoValueSize),
            typeof(bool),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(false, OnAutoValueSizeChanged));

    /// <summary>
    /// DependencyProperty for the HorizontalTitleMargin.
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty HorizontalTitleMarginProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(HorizontalTitleMargin),
            typeof(Microsoft.UI.Xaml.Thickness),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(
                new Microsoft.UI.Xaml.Thickness(0, 0, 8, 0), OnTitleMarginChanged));

    /// <summary>
    /// DependencyProperty for the vertical title margin.
    /// </summary>
    public static readonly Microsoft.UI.Xaml.DependencyProperty VerticalTitleMarginProperty =
        Microsoft.UI.Xaml.DependencyProperty.Register(
            nameof(VerticalTitleMargin),
            typeof(Microsoft.UI.Xaml.Thickness),
            typeof(TwoValueDynamicGridControl),
            new Microsoft.UI.Xaml.PropertyMetadata(
                new Microsoft.UI.Xaml.Thickness(0, 0, 0, 2), OnTitleMarginChanged));

    /// <summary>
    /// Orientation defaults to Vertical, so the grid must be rearranged here; otherwise it keeps
    /// the two-column layout from the XAML until a property changes.
    /// </summary>
    public TwoValueDynamicGridControl()
    {
        InitializeComponent();
        ApplyOrientation();
    }

    /// <summary>
    /// Gets or sets the content for the left (Horizontal) or top (Vertical) position.
    /// </summary>
    public Microsoft.UI.Xaml.UIElement TitleContent
    {
        get => (Microsoft.UI.Xaml.UIElement)GetValue(TitleContentProperty);
        set => SetValue(TitleContentProperty, value);
    }

    /// <summary>
    /// Gets or sets the content for the right (Horizontal) or bottom (Vertical) position.
    /// </summary>
    public Microsoft.UI.Xaml.UIElement ValueContent
    {
        get => (Microsoft.UI.Xaml.UIElement)GetValue(ValueContentProperty);
        set => SetValue(ValueContentProperty, value);
    }

    /// <summary>
    /// Gets or sets the layout orientation.
    /// <see cref="Microsoft.UI.Xaml.Controls.Orientation.Horizontal"/> places TitleContent on the left and ValueContent on the right.
    /// <see cref="Microsoft.UI.Xaml.Controls.Orientation.Vertical"/> stacks TitleContent on top and ValueContent below it.
    /// </summary>
    public Microsoft.UI.Xaml.Controls.Orientation Orientation
    {
        get => (Microsoft.UI.Xaml.Controls.Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    /// <summary>
    /// Gets or sets the title column width in Horizontal orientation.
    /// Accepts Star ("3*"), Auto ("Auto"), or Pixel ("200") values.
    /// Default is 3*.
    /// Has no effect in Vertical orientation.
    /// </summary>
    public Microsoft.UI.Xaml.GridLength HorizontalTitleSize
    {
        get => (Microsoft.UI.Xaml.GridLength)GetValue(HorizontalTitleSizeProperty);
        set => SetValue(HorizontalTitleSizeProperty, value);
    }

    /// <summary>
    /// When true in Horizontal mode, value column uses Auto and title column uses star.
    /// When false, columns follow the ratio set by <see cref="HorizontalTitleSize"/>.
    /// </summary>
    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }

    /// <summary>
    /// Gets or sets the margin applied to the title container in Horizontal orientation.
    /// </summary>
    public Microsoft.UI.Xaml.Thickness HorizontalTitleMargin
    {
        get => (Microsoft.UI.Xaml.Thickness)GetValue(HorizontalTitleMarginProperty);
        set => SetValue(HorizontalTitleMarginProperty, value);
    }

    /// <summary>
    /// Margin applied to the title container in Vertical orientation only.
    /// </summary>
    public Microsoft.UI.Xaml.Thickness VerticalTitleMargin
    {
        get => (Microsoft.UI.Xaml.Thickness)GetValue(VerticalTitleMarginProperty);
        set => SetValue(VerticalTitleMarginProperty, value);
    }

    private static void OnOrientationChanged(
        Microsoft.UI.Xaml.DependencyObject d,
        Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
        => ((TwoValueDynamicGridControl)d).ApplyOrientation();

    private static void OnHorizontalTitleSizeChanged(
        Microsoft.UI.Xaml.DependencyObject d,
        Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
        => ((TwoValueDynamicGridControl)d).ApplyOrientation();

    private static void OnAutoValueSizeChanged(DependencyObject d,
    DependencyPropertyChangedEventArgs e)
        => ((TwoValueDynamicGridControl)d).ApplyOrientation();

    private static void OnTitleMarginChanged(
        Microsoft.UI.Xaml.DependencyObject d,
        Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
        => ((TwoValueDynamicGridControl)d).ApplyOrientation();

    /// <summary>
    /// Every property callback routes here and the method rewrites all widths, heights, margins and
    /// cell positions. This keeps the result independent of the order in which properties are set.
    /// </summary>
    private void ApplyOrientation()
    {
        if (Orientation == Microsoft.UI.Xaml.Controls.Orientation.Horizontal)
        {
            // Column arrangement, no row constraints
            // Apply title and value column widths based on AutoValueSize and HorizontalTitleSize
            ApplyHorizontalColumnWidths();
            // A zero-height second row keeps the grid at one row, so nothing takes space below the
            // side-by-side pair.
            ValueRow.Height = new Microsoft.UI.Xaml.GridLength(0);
            TitleContentControl.Margin = HorizontalTitleMargin;
            // Both placements are set on every call because a previous Vertical pass moved the
            // value into row 1, column 0.
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(TitleContentControl, 0);
            Microsoft.UI.Xaml.Controls.Grid.SetRow(TitleContentControl, 0);
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(ValueContentControl, 1);
            Microsoft.UI.Xaml.Controls.Grid.SetRow(ValueContentControl, 0);
        }
        else
        {
            // Row arrangement, single column
            TitleColumn.Width = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star);
            // The value column is reduced to zero width so the title row takes the full width and
            // the value sits below it.
            ValueColumn.Width = new Microsoft.UI.Xaml.GridLength(0);
            // Auto lets the stacked value row size to its content; in Horizontal mode this row is
            // zero.
            ValueRow.Height = Microsoft.UI.Xaml.GridLength.Auto;
            TitleContentControl.Margin = VerticalTitleMargin;
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(TitleContentControl, 0);
            Microsoft.UI.Xaml.Controls.Grid.SetRow(TitleContentControl, 0);
            Microsoft.UI.Xaml.Controls.Grid.SetColumn(ValueContentControl, 0);
            Microsoft.UI.Xaml.Controls.Grid.SetRow(ValueContentControl, 1);
        }
    }

    /// <summary>
    /// Sets the horizontal column widths. AutoValueSize wins over HorizontalTitleSize, which is
    /// ignored while it is true.
    /// </summary>
    private void ApplyHorizontalColumnWidths()
    {
        if (AutoValueSize)
        {
            // The value column sizes to its content and the title takes whatever width remains.
            TitleColumn.Width = new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star);
            ValueColumn.Width = Microsoft.UI.Xaml.GridLength.Auto;
        }
        else
        {
            // The title column takes the given length directly, whether Star, Auto or Pixel.
            TitleColumn.Width = HorizontalTitleSize;
            // Star titles share a total of 10 stars with the value column. For example, 3* gives
            // the value 7* (a 30/70 split). 10* or more leaves the value at 0*, which collapses
            // it. Auto and pixel titles leave the value column at 1* to fill the remaining space.
            ValueColumn.Width = HorizontalTitleSize.IsStar
                ? new Microsoft.UI.Xaml.GridLength(Math.Max(0, 10 - HorizontalTitleSize.Value), Microsoft.UI.Xaml.GridUnitType.Star)
                : new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star);
        }
    }
}
