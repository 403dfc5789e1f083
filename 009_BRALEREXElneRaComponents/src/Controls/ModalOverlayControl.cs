/*
 * Provides a user control with Header and Details content that switches between Expanded and
 * Collapsed visual states on a toggle click. It also runs a bound command when its Expander starts
 * expanding. The IsOpen field is the only record of which state was last applied.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ModalOverlayControl : UserControl
{
    /// <summary>
    /// Starts false, so the first toggle click goes to the Expanded state; Expander_Expanding does
    /// not update it.
    /// </summary>
    bool IsOpen = false;

    public ModalOverlayControl()
    {
        this.InitializeComponent();
    }

    private void Destroy()
    {
        if (this.Parent is Panel panel)
        {
            panel.Children.Remove(this);
        }
    }

    #region Dependency Property

    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(nameof(Header), typeof(object), typeof(ModalOverlayControl), new PropertyMetadata(null));

    public static readonly DependencyProperty ExpandingCommandProperty =
        DependencyProperty.Register(nameof(ExpandingCommand), typeof(ICommand), typeof(ModalOverlayControl), new PropertyMetadata(null));

    public static readonly DependencyProperty DetailsProperty =
        DependencyProperty.Register(nameof(Details), typeof(object), typeof(ModalOverlayControl), new PropertyMetadata(null));
    public object Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }
    public object Details
    {
        get => GetValue(DetailsProperty);
        set => SetValue(DetailsProperty, value);
    }
    #endregion Dependency Property

    public ICommand ExpandingCommand
    {
        get => (ICommand)GetValue(ExpandingCommandProperty);
        set => SetValue(ExpandingCommandProperty, value);
    }

    void ToggleDetails_Click(object sender, RoutedEventArgs e)
    {
        // Each click flips between the two states, and GoToState is called with transitions
        // enabled so any state animations play.
        if (IsOpen)
        {
            VisualStateManager.GoToState(this, "Collapsed", true);
            IsOpen = false;
        }
        else
        {
            VisualStateManager.GoToState(this, "Expanded", true);
            IsOpen = true;
        }
    }

    private void Expander_Expanding(Expander sender, ExpanderExpandingEventArgs args)
    {
        // A null ExpandingCommand makes the comparison false, so nothing runs; the command
        // receives a null parameter for both CanExecute and Execute.
        if (ExpandingCommand?.CanExecute(null) == true)
        {
            ExpandingCommand.Execute(null);
        }
    }
}
