/*
 * A user control that holds a title string and two boolean flags as dependency properties.
 * Whenever Title changes, its property-changed callback raises TitleChanged with the new text. The
 * two flags only store values; nothing in this class reacts to them.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class TitleControl : UserControl
{
    public TitleControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Raised by OnTitleChanged with this control as sender, so subscribers get the new title
    /// without reading the property back.
    /// </summary>
    public event EventHandler<string>? TitleChanged;

    /// <summary>
    /// The empty-string default does not run OnTitleChanged; only later changes to Title raise
    /// TitleChanged.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(TitleControl),
            new PropertyMetadata(string.Empty, OnTitleChanged));

    public static readonly DependencyProperty IgnoreInBreadcrumbsProperty =
        DependencyProperty.Register(
            nameof(IgnoreInBreadcrumbs),
            typeof(bool),
            typeof(TitleControl),
            new PropertyMetadata(false));

    public static readonly DependencyProperty IgnoreOnlyInFlowProperty =
        DependencyProperty.Register(
            nameof(IgnoreOnlyInFlow),
            typeof(bool),
            typeof(TitleControl),
            new PropertyMetadata(false));

    private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (TitleControl)d;
        // A null assigned to Title reaches subscribers as an empty string.
        var newTitle = e.NewValue as string ?? string.Empty;
        control.TitleChanged?.Invoke(control, newTitle);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool IgnoreInBreadcrumbs
    {
        get => (bool)GetValue(IgnoreInBreadcrumbsProperty);
        set => SetValue(IgnoreInBreadcrumbsProperty, value);
    }

    public bool IgnoreOnlyInFlow
    {
        get => (bool)GetValue(IgnoreOnlyInFlowProperty);
        set => SetValue(IgnoreOnlyInFlowProperty, value);
    }
}
