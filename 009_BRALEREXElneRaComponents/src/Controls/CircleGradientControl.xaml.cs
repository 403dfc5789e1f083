/*
 * Shows a gradient circle whose width and height follow the Radius dependency property. The
 * constructor sizes the circle once, after InitializeComponent has created GradientCircle, so the
 * default radius of 10 applies. Each later Radius change resizes it through the static callback.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class CircleGradientControl : UserControl
{
    public static readonly DependencyProperty RadiusProperty =
        DependencyProperty.Register(
            "Radius",
            typeof(double),
            typeof(CircleGradientControl),
            new PropertyMetadata(10.0, OnRadiusChanged)
        );

    public double Radius
    {
        get { return (double)GetValue(RadiusProperty); }
        set { SetValue(RadiusProperty, value); }
    }

    public CircleGradientControl()
    {
        this.InitializeComponent();
        UpdateDiameter();
    }

    private static void OnRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is CircleGradientControl control)
        {
            control.UpdateDiameter();
        }
    }

    private void UpdateDiameter()
    {
        // A negative radius is clamped to zero, and a radius of 7.5 gives a diameter of 15.
        double diameter = Math.Max(0, Radius) * 2.0;
        GradientCircle.Width = diameter;
        GradientCircle.Height = diameter;
    }
}
