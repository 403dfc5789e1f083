/*
 * Represents one menu entry for a tile display as a set of bindable properties. Every property
 * change raises the internal Changed event so that an owner can refresh its view of the entry.
 * When the owner calls InvokeClick, the entry runs its command if the command allows it, then
 * raises Click.
 */
using System;
using System.Windows.Input;
using Microsoft.UI.Xaml;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed class TileDisplayMenuItem : DependencyObject
{
    /// <summary>
    /// Title defaults to an empty string, while Icon, Command and CommandParameter default to null.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(TileDisplayMenuItem),
            new PropertyMetadata(string.Empty, OnMenuItemChanged));

    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register(
            nameof(Icon),
            typeof(string),
            typeof(TileDisplayMenuItem),
            new PropertyMetadata(null, OnMenuItemChanged));

    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(
            nameof(Command),
            typeof(ICommand),
            typeof(TileDisplayMenuItem),
            new PropertyMetadata(null, OnMenuItemChanged));

    public static readonly DependencyProperty CommandParameterProperty =
        DependencyProperty.Register(
            nameof(CommandParameter),
            typeof(object),
            typeof(TileDisplayMenuItem),
            new PropertyMetadata(null, OnMenuItemChanged));

    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.Register(
            nameof(IsEnabled),
            typeof(bool),
            typeof(TileDisplayMenuItem),
            new PropertyMetadata(true, OnMenuItemChanged));

    /// <summary>
    /// Changed carries no detail about which property changed, so a subscriber must re-read every
    /// value it uses.
    /// </summary>
    internal event EventHandler Changed;

    public event RoutedEventHandler Click;

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Icon
    {
        get => (string)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public bool IsEnabled
    {
        get => (bool)GetValue(IsEnabledProperty);
        set => SetValue(IsEnabledProperty, value);
    }

    /// <summary>
    /// All five properties share this callback, so any change reaches Changed.
    /// </summary>
    private static void OnMenuItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TileDisplayMenuItem item)
        {
            item.Changed?.Invoke(item, EventArgs.Empty);
        }
    }

    internal void InvokeClick(object fallbackCommandParameter = null)
    {
        // The entry's own CommandParameter takes priority over the fallback: with CommandParameter
        // null and a fallback of 5, the value 5 is used.
        var parameter = CommandParameter ?? fallbackCommandParameter;
        // A null Command or a false CanExecute skips Execute without error.
        if (Command?.CanExecute(parameter) == true)
        {
            Command.Execute(parameter);
        }

        // Click is raised whether or not the command ran; the sender is the parameter, or the item
        // itself when there is none.
        Click?.Invoke(parameter ?? this, new RoutedEventArgs());
    }
}
