/*
 * Hosts a collection of rows and shows or collapses each one according to the AdvViewState value
 * attached to it for the current Mode. Advanced rows are shown only while OpenAdvanced is true.
 * EnsurePlacements is the one place that sets row Visibility and the four Has* flags. It runs on
 * Loaded, on Mode and OpenAdvanced changes, and when AdvViewState values change on a descendant.
 * The Has* flags have private setters, so they serve as outputs for bindings rather than inputs.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using BRALEREX.ElneRa.Shared.ViewModels;

using System.Linq;

namespace BRALEREX.ElneRa.Components.Controls;

[ContentProperty(Name = "Children")]
public sealed partial class MultiMaxAdvancedViewControl : UserControl
{
    public static readonly DependencyProperty HasAdvancedChildrenProperty =
        DependencyProperty.Register(nameof(HasAdvancedChildren), typeof(bool), typeof(MultiMaxAdvancedViewControl), new PropertyMetadata(false));

    public static readonly DependencyProperty HasHiddenChildrenProperty =
        DependencyProperty.Register(nameof(HasHiddenChildren), typeof(bool), typeof(MultiMaxAdvancedViewControl), new PropertyMetadata(false));

    public static readonly DependencyProperty HasVisibleChildrenProperty =
           DependencyProperty.Register(nameof(HasVisibleChildren), typeof(bool), typeof(MultiMaxAdvancedViewControl),
               new PropertyMetadata(false));

    public static readonly DependencyProperty HasAnyChildrenProperty =
        DependencyProperty.Register(nameof(HasAnyChildren), typeof(bool), typeof(MultiMaxAdvancedViewControl), new PropertyMetadata(false));

    /// <summary>
    /// XAML content lands here through the ContentProperty attribute. Adding rows alone does not
    /// call EnsurePlacements in this class.
    /// </summary>
    public Microsoft.UI.Xaml.Controls.UIElementCollection Children => this.BaseChildren.Children;

    public MultiMaxAdvancedViewControl()
    {
        this.InitializeComponent();

        // Recomputes once the rows are in the visual tree. This covers AdvViewState values set
        // while an element had no ancestor to notify.
        this.Loaded += (_, __) => this.EnsurePlacements();
    }

    public bool HasAdvancedChildren
    {
        get => (bool)GetValue(HasAdvancedChildrenProperty);
        private set => SetValue(HasAdvancedChildrenProperty, value);
    }

    public bool HasHiddenChildren
    {
        get => (bool)GetValue(HasHiddenChildrenProperty);
        private set => SetValue(HasHiddenChildrenProperty, value);
    }

    public bool HasVisibleChildren
    {
        get => (bool)GetValue(HasVisibleChildrenProperty);
        private set => SetValue(HasVisibleChildrenProperty, value);
    }

    public bool HasAnyChildren
    {
        get => (bool)GetValue(HasAnyChildrenProperty);
        private set => SetValue(HasAnyChildrenProperty, value);
    }

    public static readonly DependencyProperty ModeProperty =
        DependencyProperty.Register(
            nameof(Mode),
            typeof(MultiMaxMode),
            typeof(MultiMaxAdvancedViewControl),
            new PropertyMetadata(default(MultiMaxMode), OnModeChanged));

    public MultiMaxMode Mode
    {
        get => (MultiMaxMode)GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }

    private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (MultiMaxAdvancedViewControl)d;
        control.EnsurePlacements();
    }

    private static DependencyProperty GetPropertyForMode(MultiMaxMode mode)
    {
        // A Mode outside the four listed cases falls back to the Detached property.
        DependencyProperty prop = mode switch
        {
            MultiMaxMode.Detached => AdvViewState.DetachedProperty,
            MultiMaxMode.Reference => AdvViewState.ReferenceProperty,
            MultiMaxMode.Elongation => AdvViewState.ElongationProperty,
            MultiMaxMode.Calibration => AdvViewState.CalibrationProperty,
            _ => AdvViewState.DetachedProperty
        };

        return prop;
    }

    private static MultiMaxInputViewMode ResolveViewMode(DependencyObject obj, MultiMaxMode mode)
    {
        DependencyProperty prop = GetPropertyForMode(mode);

        var local = obj.ReadLocalValue(prop);
        // Only a locally set value counts here. A row with no local value for this Mode comes out
        // Visible rather than the registered Hidden default, and a value supplied by a style is
        // not local either.
        if (local == DependencyProperty.UnsetValue)
        {
            // row had no explicit mode → treat as Visible (basic)
            return MultiMaxInputViewMode.Visible;
        }

        return (MultiMaxInputViewMode)obj.GetValue(prop);
    }

    private void EnsurePlacements()
    {
        // Only direct children of BaseChildren are examined, and each row's state is looked up
        // under the current Mode.
        var children = this.BaseChildren.Children.ToArray();
        int advancedCount = 0;
        int hiddenCount = 0;
        int visibleCount = 0;
        bool anyRendered = false;

        foreach (var child in children)
        {
            var state = ResolveViewMode(child, Mode);

            switch (state)
            {
                case MultiMaxInputViewMode.Advanced:
                    advancedCount++;
                    break;
                case MultiMaxInputViewMode.Hidden:
                    hiddenCount++;
                    break;
                case MultiMaxInputViewMode.Visible:
                    visibleCount++;
                    break;
            }

            // A row marked Advanced is Visible when OpenAdvanced is true and Collapsed when it is
            // false. Hidden rows are always Collapsed and Visible rows always Visible.
            child.Visibility =
                state == MultiMaxInputViewMode.Hidden ? Visibility.Collapsed :
                state == MultiMaxInputViewMode.Advanced ? (OpenAdvanced ? Visibility.Visible : Visibility.Collapsed)
                                                       : Visibility.Visible;

            if (!anyRendered && child.Visibility != Visibility.Collapsed)
            {
                anyRendered = true;
            }
        }

        this.HasAdvancedChildren = advancedCount > 0;
        this.HasHiddenChildren = hiddenCount > 0;
        this.HasVisibleChildren = visibleCount > 0;
        // HasVisibleChildren counts rows in the Visible state, while HasAnyChildren reflects what
        // is actually shown. For example, two Advanced rows with OpenAdvanced false give
        // HasAdvancedChildren true but HasAnyChildren false.
        this.HasAnyChildren = anyRendered;
    }

    public static readonly DependencyProperty OpenAdvancedProperty =
        DependencyProperty.Register(nameof(OpenAdvanced), typeof(bool), typeof(MultiMaxAdvancedViewControl),
            new PropertyMetadata(false, OnOpenAdvancedChanged));

    public bool OpenAdvanced
    {
        get => (bool)GetValue(OpenAdvancedProperty);
        set => SetValue(OpenAdvancedProperty, value);
    }

    private void ToggleAdvanced_Click(object sender, RoutedEventArgs e)
    {
        OpenAdvanced = !OpenAdvanced; // triggers OnOpenAdvancedChanged → EnsurePlacements
    }

    /// <summary>
    /// The callback runs only when the effective value changes, so setting OpenAdvanced to its
    /// current value does not recompute placement.
    /// </summary>
    private static void OnOpenAdvancedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (MultiMaxAdvancedViewControl)d;
        control.EnsurePlacements();
    }
}
