/*
 * Debounces typing in the AutoSuggestBox SearchInput into the Text dependency property. Each box
 * change outside a sync restarts a DispatcherTimer. When the box has been quiet for
 * DebounceMilliseconds (800 by default), the tick copies the box text into Text if it differs.
 * Setting Text from outside pushes the value into the box under the _isUpdatingSearchInput flag,
 * so that change does not restart the timer. The TextChanged event is forwarded for every change
 * the box reports, including those made by the sync.
 */
using System;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class SearchControl : UserControl
{
    private readonly DispatcherTimer _debounceTimer;
    /// <summary>
    /// True only while SyncSearchInputText writes to the box, so the TextChanged it raises is not
    /// treated as typing.
    /// </summary>
    private bool _isUpdatingSearchInput;

    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register(
            nameof(Text),
            typeof(string),
            typeof(SearchControl),
            new PropertyMetadata(string.Empty, OnTextChanged));

    public static readonly DependencyProperty PlaceholderProperty =
        DependencyProperty.Register(
            nameof(Placeholder),
            typeof(string),
            typeof(SearchControl),
            new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty DebounceMillisecondsProperty =
        DependencyProperty.Register(
            nameof(DebounceMilliseconds),
            typeof(int),
            typeof(SearchControl),
            new PropertyMetadata(800, OnDebounceMillisecondsChanged));

    public SearchControl()
    {
        InitializeComponent();

        // The timer is created after InitializeComponent; UpdateDebounceInterval then applies the
        // current DebounceMilliseconds, and the property callback keeps it in step afterwards.
        _debounceTimer = new DispatcherTimer();
        _debounceTimer.Tick += DebounceTimer_Tick;
        UpdateDebounceInterval();
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public int DebounceMilliseconds
    {
        get => (int)GetValue(DebounceMillisecondsProperty);
        set => SetValue(DebounceMillisecondsProperty, value);
    }

    public event TypedEventHandler<SearchControl, AutoSuggestBoxTextChangedEventArgs>? TextChanged;

    private void SearchInput_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        if (!_isUpdatingSearchInput)
        {
            // Stop then Start restarts the countdown: with 800 ms, keystrokes at 0 ms and 500 ms
            // make the tick come at 1300 ms.
            _debounceTimer.Stop();
            _debounceTimer.Start();
        }

        TextChanged?.Invoke(this, args);
    }

    private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((SearchControl)d).SyncSearchInputText(e.NewValue as string ?? string.Empty);
    }

    private static void OnDebounceMillisecondsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((SearchControl)d).UpdateDebounceInterval();
    }

    private void DebounceTimer_Tick(object? sender, object e)
    {
        // The timer fires once per pause in typing, not repeatedly.
        _debounceTimer.Stop();

        // A null box text is treated as empty.
        var currentSearchText = SearchInput.Text ?? string.Empty;
        // The ordinal check skips writes with no change. When Text is set here, OnTextChanged
        // calls SyncSearchInputText, which returns at once because the box already holds that
        // text.
        if (!string.Equals(Text, currentSearchText, StringComparison.Ordinal))
        {
            Text = currentSearchText;
        }
    }

    private void SyncSearchInputText(string text)
    {
        // Returns when the box does not exist or already shows the text, which also ends the loop
        // back from DebounceTimer_Tick.
        if (SearchInput is null || string.Equals(SearchInput.Text, text, StringComparison.Ordinal))
        {
            return;
        }

        _isUpdatingSearchInput = true;
        try
        {
            SearchInput.Text = text;
        }
        finally
        {
            // The finally block resets the flag even if setting Text throws, so later typing is
            // still debounced.
            _isUpdatingSearchInput = false;
        }
    }

    private void UpdateDebounceInterval()
    {
        // Negative values are clamped to 0, e.g. -50 gives a zero interval.
        _debounceTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(0, DebounceMilliseconds));
    }
}
