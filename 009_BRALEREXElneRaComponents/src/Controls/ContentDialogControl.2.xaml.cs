/*
 * Shows dialog content with OK and Cancel actions whose labels, content, OK enabled state and
 * optional commands are dependency properties, so they can be bound or styled. Each click handler
 * first runs the matching command, but only when it reports it can execute. It then raises the
 * matching Ok or Cancel event, so bound commands and event subscribers are both notified, command
 * first.
 */
namespace BRALEREX.ElneRa.Components.Controls;

using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Microsoft.UI.Xaml;

[SuppressMessage(
    "Style",
    "IDE0010:Add missing cases",
    Justification = "- Their code generation tool does not understand these cases are handled by the base class\n- Low value in doing so")]
[SuppressMessage("StyleCop.CSharp.WhitespaceRules", "SA1028:Code should not contain trailing whitespace", Justification = "MSTest generated file")]
public sealed partial class ContentDialogControl
{
    /// <summary>
    /// The default comes from the shared localized strings, so an unset label shows the common OK
    /// text.
    /// </summary>
    public static readonly DependencyProperty OkTextProperty =
        DependencyProperty.Register(nameof(OkText), typeof(string), typeof(ContentDialogControl), new PropertyMetadata(Shared.Localization.Strings.common_ok));

    public static readonly DependencyProperty CancelTextProperty =
        DependencyProperty.Register(nameof(CancelText), typeof(string), typeof(ContentDialogControl), new PropertyMetadata(Shared.Localization.Strings.common_cancel));

    public static readonly DependencyProperty DialogContentProperty =
        DependencyProperty.Register(nameof(DialogContent), typeof(object), typeof(ContentDialogControl), new PropertyMetadata(null));

    /// <summary>
    /// Defaults to true, so OK stays enabled unless a binding or setter turns it off.
    /// </summary>
    public static readonly DependencyProperty OkEnabledProperty =
        DependencyProperty.Register(nameof(OkEnabled), typeof(bool), typeof(ContentDialogControl), new PropertyMetadata(true));

    /// <summary>
    /// Defaults to null; with no command, a click only raises the Ok event.
    /// </summary>
    public static readonly DependencyProperty OkCommandProperty =
        DependencyProperty.Register(nameof(OkCommand), typeof(ICommand), typeof(ContentDialogControl), new PropertyMetadata(null));

    public static readonly DependencyProperty CancelCommandProperty =
        DependencyProperty.Register(nameof(CancelCommand), typeof(ICommand), typeof(ContentDialogControl), new PropertyMetadata(null));

    public string OkText
    {
        get => (string)this.GetValue(OkTextProperty);
        set => this.SetValue(OkTextProperty, value);
    }

    public string CancelText
    {
        get => (string)this.GetValue(CancelTextProperty);
        set => this.SetValue(CancelTextProperty, value);
    }

    public object DialogContent
    {
        get => this.GetValue(DialogContentProperty);
        set => this.SetValue(DialogContentProperty, value);
    }

    public bool OkEnabled
    {
        get => (bool)this.GetValue(OkEnabledProperty);
        set => this.SetValue(OkEnabledProperty, value);
    }

    /// <summary>
    /// Raised even when OkCommand is null or its CanExecute returns false.
    /// </summary>
    public event RoutedEventHandler? Ok;

    public event RoutedEventHandler? Cancel;

    public ICommand? OkCommand
    {
        get => (ICommand?)this.GetValue(OkCommandProperty);
        set => this.SetValue(OkCommandProperty, value);
    }

    public ICommand? CancelCommand
    {
        get => (ICommand?)this.GetValue(CancelCommandProperty);
        set => this.SetValue(CancelCommandProperty, value);
    }

    public ContentDialogControl() => this.InitializeComponent();

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        // The `?? false` treats a missing command as not executable: with OkCommand null the
        // condition is false and only the event fires. CanExecute and Execute both receive null as
        // their parameter.
        if (this.OkCommand?.CanExecute(null) ?? false)
        {
            this.OkCommand.Execute(null);
        }

        // Subscribers get this control as sender, not the clicked element, along with the original
        // routed args.
        this.Ok?.Invoke(this, e);
    }

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
        if (this.CancelCommand?.CanExecute(null) ?? false)
        {
            this.CancelCommand.Execute(null);
        }

        // Raised after any CancelCommand run, whether or not the command executed.
        this.Cancel?.Invoke(this, e);
    }
}
