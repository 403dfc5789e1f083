/*
 * Switches a NumberBox's formatter between a full-precision editing formatter while focus is
 * anywhere inside the box and a fixed-fraction-digits display formatter otherwise. Refreshes
 * happen on focus gain, on load, and after focus loss via the dispatcher queue. Around each
 * formatter swap or programmatic value change, uncommitted text and the selection in the inner
 * TextBox are captured and written back, so typing is not lost when the box re-renders its text.
 */
using System;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Helpers;

internal sealed class NumberBoxDisplayFormatting
{
    private readonly NumberBox numberBox;
    /// <summary>
    /// Read on each refresh made outside the box, so a changed digit count shows on the next
    /// refresh.
    /// </summary>
    private readonly Func<int> getFractionDigits;
    private readonly DisplayNumberFormatter editingFormatter;
    private readonly Func<double?> getUnroundedValue;

    public NumberBoxDisplayFormatting(NumberBox numberBox, Func<int> getFractionDigits)
    {
        this.numberBox = numberBox;
        this.getFractionDigits = getFractionDigits;
        // The provider reaches the box only through a weak reference and yields null once it is
        // gone.
        getUnroundedValue = CreateUnroundedValueProvider(new WeakReference<NumberBox>(numberBox));
        editingFormatter = new DisplayNumberFormatter
        {
            PreservePrecision = true,
            UnroundedValueProvider = getUnroundedValue,
        };
        // Entering the box switches to full precision and selects all text unless uncommitted
        // typing was restored.
        numberBox.GotFocus += (_, _) => Refresh(selectAllWhenClean: true);
        // The focus check runs later on the dispatcher queue. The display formatter returns only
        // if the box is still loaded and focus has left it entirely, so moving focus between the
        // box's own template parts keeps the editing formatter.
        numberBox.LostFocus += (_, _) => numberBox.DispatcherQueue.TryEnqueue(() =>
        {
            if (numberBox.IsLoaded && !ContainsFocus())
            {
                Refresh();
            }
        });
        numberBox.Loaded += (_, _) => Refresh();
    }

    public void Refresh() => Refresh(selectAllWhenClean: false);

    /// <summary>
    /// Setting Value can rewrite the displayed text, so pending typing and its selection are put
    /// back afterwards.
    /// </summary>
    public void SetValue(double value)
    {
        EditorState editor = CaptureEditorState();
        try
        {
            numberBox.Value = value;
        }
        finally
        {
            RestoreEditorState(editor, selectAllWhenClean: false);
        }
    }

    private static Func<double?> CreateUnroundedValueProvider(
        WeakReference<NumberBox> weakBox) =>
        () => weakBox.TryGetTarget(out NumberBox? box) ? box.Value : null;

    private void Refresh(bool selectAllWhenClean)
    {
        EditorState editor = CaptureEditorState();
        try
        {
            numberBox.NumberFormatter = ContainsFocus()
                ? editingFormatter
                : new DisplayNumberFormatter
                {
                    FractionDigits = getFractionDigits(),
                    UnroundedValueProvider = getUnroundedValue,
                };
        }
        finally
        {
            RestoreEditorState(editor, selectAllWhenClean);
        }
    }

    private EditorState CaptureEditorState()
    {
        TextBox? input = FindInputBox(numberBox);
        // Input text that differs from the box's Text counts as uncommitted typing; otherwise
        // nothing is restored.
        string? pendingText = input is not null && input.Text != numberBox.Text ? input.Text : null;
        return new EditorState(input, pendingText, input?.SelectionStart ?? 0, input?.SelectionLength ?? 0);
    }

    private static void RestoreEditorState(EditorState editor, bool selectAllWhenClean)
    {
        if (editor.Input is not null && editor.PendingText is not null)
        {
            editor.Input.Text = editor.PendingText;
            editor.Input.Select(editor.SelectionStart, editor.SelectionLength);
        }
        else if (selectAllWhenClean)
        {
            editor.Input?.SelectAll();
        }
    }

    /// <summary>
    /// Depth-first search of the visual tree for the TextBox named InputBox; returns null before
    /// the template has produced children.
    /// </summary>
    private static TextBox? FindInputBox(DependencyObject root)
    {
        int child_count = VisualTreeHelper.GetChildrenCount(root);
        for (int index = 0; index < child_count; index++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(root, index);
            if (child is TextBox textBox && textBox.Name == "InputBox")
            {
                return textBox;
            }

            if (FindInputBox(child) is { } nested)
            {
                return nested;
            }
        }

        return null;
    }

    /// <summary>
    /// True when the focused element is the box or any visual descendant of it, found by walking
    /// parents upward.
    /// </summary>
    private bool ContainsFocus()
    {
        if (numberBox.XamlRoot is null)
        {
            return false;
        }

        DependencyObject? focused = FocusManager.GetFocusedElement(numberBox.XamlRoot) as DependencyObject;
        while (focused is not null)
        {
            if (ReferenceEquals(focused, numberBox))
            {
                return true;
            }

            focused = VisualTreeHelper.GetParent(focused);
        }

        return false;
    }

    private readonly record struct EditorState(
        TextBox? Input,
        string? PendingText,
        int SelectionStart,
        int SelectionLength);
}
