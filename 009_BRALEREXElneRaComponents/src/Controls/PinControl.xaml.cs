/*
 * Turns digit-button presses into a PIN string of up to PinLength characters, kept in EnteredPin.
 * Once the PIN is full it takes one of three paths. With confirmation on and no first entry
 * stored, it saves the entry and asks for it again. If a confirmation entry differs, it discards
 * both and shows an error toast. Otherwise it passes the PIN to PinEnteredCommand and the
 * PinEntered event, then clears. The size handlers keep the keypad buttons square.
 */
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class PinControl : UserControl
{
    /// <summary>
    /// With the default of false, the PIN is reported after a single full entry.
    /// </summary>
    public static readonly DependencyProperty RequiresConfirmationProperty =
        DependencyProperty.Register(
            nameof(RequiresConfirmation),
            typeof(bool),
            typeof(PinControl),
            new PropertyMetadata(false));

    public static readonly DependencyProperty PinLengthProperty =
        DependencyProperty.Register(
            nameof(PinLength),
            typeof(int),
            typeof(PinControl),
            new PropertyMetadata(4));

    public static readonly DependencyProperty EnteredPinProperty =
        DependencyProperty.Register(
            nameof(EnteredPin),
            typeof(string),
            typeof(PinControl),
            new PropertyMetadata(""));

    public static readonly DependencyProperty PinEnteredCommandProperty =
        DependencyProperty.Register(
            nameof(PinEnteredCommand),
            typeof(ICommand),
            typeof(PinControl),
            new PropertyMetadata(null));
    
    
    public ICommand PinEnteredCommand
    {
        get => (ICommand)GetValue(PinEnteredCommandProperty);
        set => SetValue(PinEnteredCommandProperty, value);
    }

    /// <summary>
    /// Fits square buttons into the grid cells. Example: a width of 300 with 3 columns and spacing
    /// 10 gives (300-20)/3 ≈ 93.3. A height of 400 with 4 rows and spacing 10 gives (400-30)/4 =
    /// 92.5. The smaller value, 92.5, is used for both sides.
    /// </summary>
    private void ButtonsGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        Grid grid = (Grid)sender;

        int columns = grid.ColumnDefinitions.Count;
        int rows = grid.RowDefinitions.Count;

        double totalColSpacing = grid.ColumnSpacing * (columns - 1);
        double totalRowSpacing = grid.RowSpacing * (rows - 1);

        double widthPerButton = (grid.ActualWidth - totalColSpacing) / columns;
        double heightPerButton = (grid.ActualHeight - totalRowSpacing) / rows;

        // Maintain square shape
        double size = Math.Min(widthPerButton, heightPerButton);

        // Only Button children are resized, and other children keep their size.
        foreach (Button btn in grid.Children.OfType<Button>())
        {
            btn.Width = size;
            btn.Height = size;
        }
    }

    public event EventHandler<PinEnteredEventArgs> PinEntered;
    /// <summary>
    /// Holds the first entry while the confirmation entry is typed. A null or empty value means no
    /// first entry is pending.
    /// </summary>
    private string confirmationPin; // For custom PIN confirmation
    
    public PinControl()
    {
        InitializeComponent();
    }

    public bool RequiresConfirmation
    {
        get => (bool)GetValue(RequiresConfirmationProperty);
        set => SetValue(RequiresConfirmationProperty, value);
    }

    public int PinLength
    {
        get => (int)GetValue(PinLengthProperty);
        set => SetValue(PinLengthProperty, value);
    }

    public string EnteredPin
    {
        get => (string)GetValue(EnteredPinProperty);
        set => SetValue(EnteredPinProperty, value);
    }

  
    /// <summary>
    /// The height follows the width both now and on every later size change.
    /// </summary>
    private void Button_Loaded(object sender, RoutedEventArgs e)
    {
        var btn = (Button)sender;

        // Always keep button square, even when parent resizes
        btn.SizeChanged += (s, ev) =>
        {
            btn.Height = btn.ActualWidth;
        };
        btn.Height = btn.ActualWidth;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
         Button? btn = (Button)sender;
        // Presses after the PIN is full add nothing. The digit is read from the button's TextBlock
        // content.
        if (EnteredPin.Length < PinLength)
        {
            var digit = ((btn.Content as TextBlock)!).Text;
            EnteredPin += digit;
        }

        
   
        // This check runs after the append, so the press that completes the PIN also triggers its
        // handling.
        if (EnteredPin.Length == PinLength)
        {
            if (RequiresConfirmation && string.IsNullOrEmpty(confirmationPin))
            {
                // Save the first entry as a temporary PIN
                confirmationPin = EnteredPin;
                EnteredPin = "";
                AppControl.SetToast(Strings.user_enter_pin_title, Strings.user_enter_pin_confirm_short);
                return;
            }
            
            // On a mismatch both entries are discarded, and the user starts again from the first
            // entry.
            if (RequiresConfirmation && EnteredPin != confirmationPin)
            {
                confirmationPin = null;
                EnteredPin = "";
                AppControl.SetToast(Strings.user_enter_pin_title, Strings.user_enter_pin_mismatch, InfoBarSeverity.Error);
                return;
            }
            // The command runs only if CanExecute returns true, but the event is raised either
            // way.
            if (PinEnteredCommand?.CanExecute(EnteredPin) == true)
                PinEnteredCommand.Execute(EnteredPin);

            PinEntered?.Invoke(this, new PinEnteredEventArgs(EnteredPin));
            confirmationPin = null; // reset
            EnteredPin = "";
        }
    }

    /// <summary>
    /// Only the typed digits are cleared. A stored first entry remains, so the next full entry is
    /// still compared with it.
    /// </summary>
    private void ButtonClear_Click(object sender, RoutedEventArgs e)
    {
        EnteredPin = "";
    }
}

/// <summary>
/// Carries the completed PIN to PinEntered subscribers.
/// </summary>
public class PinEnteredEventArgs : EventArgs
{
    public string Pin { get; }
    public PinEnteredEventArgs(string pin) => Pin = pin;
}
