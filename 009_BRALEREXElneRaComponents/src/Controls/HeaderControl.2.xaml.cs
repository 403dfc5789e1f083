/*
 * Renders a title into the SentenceOutput text block as one run per word, tinting selected words
 * with the accent brush. Title and most appearance properties route through change callbacks into
 * RenderTitle, which clears and rebuilds all inlines from the current property values. Words are
 * colored either by an explicit selection (indexes or case-insensitive word matches) or, when
 * neither list is set, by a repeating pattern every ColorAlternatorValue words. Shift inverts the
 * explicit selection or starts the pattern one word later. A Title change also raises TitleChanged
 * after rendering.
 */
using System.Collections.Generic;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using System;
using System.Linq;
using Windows.UI.Text;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class HeaderControl : UserControl
{
    /// <summary>
    /// A 60-character title becomes its first 50 characters, trimmed, plus "...", so the rendered
    /// text can reach 53 characters.
    /// </summary>
    private const int MaxAllowedTitleLength = 50;

    /// <summary>
    /// The default of 2 colors words 0, 2, 4 (or 1, 3, 5 with Shift); zero or a negative value
    /// turns pattern coloring off and also keeps the modulo in RenderTitle from dividing by zero.
    /// </summary>
    public static readonly DependencyProperty ColorAlternatorValueProperty = DependencyProperty.Register(
        nameof(ColorAlternatorValue), typeof(int), typeof(HeaderControl), new PropertyMetadata(2, OnHeaderAppearanceChanged));

    public static readonly DependencyProperty ColorIndexesProperty = DependencyProperty.Register(
        nameof(ColorIndexes), typeof(string), typeof(HeaderControl), new PropertyMetadata(string.Empty, OnHeaderAppearanceChanged));

    public static readonly DependencyProperty ColorWordsProperty = DependencyProperty.Register(
        nameof(ColorWords), typeof(string), typeof(HeaderControl), new PropertyMetadata(string.Empty, OnHeaderAppearanceChanged));

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        nameof(Title), typeof(string), typeof(HeaderControl), new PropertyMetadata(string.Empty, OnTitleChanged));

    public static readonly DependencyProperty ShiftProperty = DependencyProperty.Register(
        nameof(Shift), typeof(bool), typeof(HeaderControl), new PropertyMetadata(false, OnHeaderAppearanceChanged));

    /// <summary>
    /// Has no change callback, so setting it stores the value without re-rendering;
    /// IgnoreOnlyInFlow behaves the same.
    /// </summary>
    public static readonly DependencyProperty IgnoreInBreadcrumbsProperty = DependencyProperty.Register(
        nameof(IgnoreInBreadcrumbs), typeof(bool), typeof(HeaderControl), new PropertyMetadata(false));

    public static readonly DependencyProperty IgnoreOnlyInFlowProperty = DependencyProperty.Register(
        nameof(IgnoreOnlyInFlow), typeof(bool), typeof(HeaderControl), new PropertyMetadata(false));

    public static readonly DependencyProperty NoTextWrapProperty = DependencyProperty.Register(
        nameof(NoTextWrap), typeof(bool), typeof(HeaderControl), new PropertyMetadata(false, OnHeaderAppearanceChanged));

    /// <summary>
    /// When true, the text directly fits in one line and will fallback to ellipsis if does not.
    /// For example for a very small toast
    /// </summary>
    public static readonly DependencyProperty UseEllipsisProperty = DependencyProperty.Register(
        nameof(UseEllipsis), typeof(bool), typeof(HeaderControl), new PropertyMetadata(false, OnHeaderAppearanceChanged));

    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
        nameof(Size), typeof(int), typeof(HeaderControl), new PropertyMetadata(24, OnHeaderAppearanceChanged));

    public HeaderControl()
    {
        this.InitializeComponent();
        // HorizontalContentAlignment belongs to the base class, so its change is observed per
        // instance; the callback only updates alignment and does not rebuild the runs.
        RegisterPropertyChangedCallback(HorizontalContentAlignmentProperty, OnHorizontalContentAlignmentChanged);
        // Applies the starting alignment, since the registered callback fires only on later
        // changes.
        UpdateTextAlignment();
    }

    public int ColorAlternatorValue
    {
        get => (int)GetValue(ColorAlternatorValueProperty);
        set => SetValue(ColorAlternatorValueProperty, value);
    }

    public string ColorIndexes
    {
        get => (string)GetValue(ColorIndexesProperty);
        set => SetValue(ColorIndexesProperty, value);
    }

    public string ColorWords
    {
        get => (string)GetValue(ColorWordsProperty);
        set => SetValue(ColorWordsProperty, value);
    }

    public event EventHandler<string>? TitleChanged;

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool Shift
    {
        get => (bool)GetValue(ShiftProperty);
        set => SetValue(ShiftProperty, value);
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

    public bool NoTextWrap
    {
        get => (bool)GetValue(NoTextWrapProperty);
        set => SetValue(NoTextWrapProperty, value);
    }

    /// <summary>
    /// When true, the text directly fits in one line and will fallback to ellipsis if does not.
    /// For example for a very small toast
    /// </summary>
    public bool UseEllipsis
    {
        get => (bool)GetValue(UseEllipsisProperty);
        set => SetValue(UseEllipsisProperty, value);
    }

    public int Size
    {
        get => (int)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    private static void OnHeaderAppearanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (HeaderControl)d;
        // Rebuilds from the stored Title, so changing any appearance property re-renders every
        // word.
        control.RenderTitle(control.Title);
    }

    private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (HeaderControl)d;
        // Takes the new value from the event args and maps null to empty; listeners are notified
        // only after the new runs are in place.
        var newTitle = e.NewValue as string ?? string.Empty;
        control.RenderTitle(newTitle);
        control.TitleChanged?.Invoke(control, newTitle);
    }

    private static void OnHorizontalContentAlignmentChanged(DependencyObject d, DependencyProperty dp)
    {
        ((HeaderControl)d).UpdateTextAlignment();
    }

    private void UpdateTextAlignment()
    {
        // Stretch and Left both fall through to left alignment.
        SentenceOutput.TextAlignment = HorizontalContentAlignment switch
        {
            HorizontalAlignment.Center => TextAlignment.Center,
            HorizontalAlignment.Right => TextAlignment.Right,
            _ => TextAlignment.Left
        };
    }

    private void RenderTitle(string title)
    {
        var safeTitle = string.IsNullOrEmpty(title)
            ? string.Empty
            : (title.Length > MaxAllowedTitleLength
                ? string.Concat(title.AsSpan(0, MaxAllowedTitleLength).Trim(), "...")
                : title);

        // A null separator splits on any whitespace, and removing empty entries makes the indexes
        // count real words: "A  big day" yields three words, indexed 0 to 2.
        var words = safeTitle.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);

        // The brush and font are looked up on every render, so a changed resource takes effect at
        // the next rebuild.
        var brush = Application.Current.Resources["SystemControlHighlightAccentBrush"] as Brush;
        var fontFamily = Application.Current.Resources["AppHeadingFontFamily"] as FontFamily;

        var shiftOffset = Shift ? 1 : 0;

        var hasIndexesToColor = !string.IsNullOrWhiteSpace(ColorIndexes);
        var indexesSet = hasIndexesToColor ? ParseColorIndexes(ColorIndexes!) : null;
        var hasWordsToColor = !string.IsNullOrWhiteSpace(ColorWords);
        var wordsSet = hasWordsToColor ? ParseColorWords(ColorWords!) : null;

        // When either list is non-blank, the alternating pattern is skipped entirely.
        var useExplicitSelection = hasIndexesToColor || hasWordsToColor;

        // Clearing first makes a re-render replace the previous runs rather than append to them.
        SentenceOutput.Inlines.Clear();
        SentenceOutput.FontFamily = fontFamily!;
        SentenceOutput.FontStretch = FontStretch.SemiExpanded;
        SentenceOutput.FontWeight = FontWeights.SemiBold;
        SentenceOutput.FontSize = Size;
        SentenceOutput.TextWrapping = UseEllipsis || NoTextWrap ? TextWrapping.NoWrap : TextWrapping.WrapWholeWords;
        SentenceOutput.TextTrimming = TextTrimming.CharacterEllipsis;

        // Ellipsis mode emits the whole title as one uncolored run, so the coloring properties
        // have no visible effect here.
        if (UseEllipsis)
        {
            SentenceOutput.Inlines.Add(new Run { Text = safeTitle });
            return;
        }

        for (var wordIndex = 0; wordIndex < words.Length; wordIndex++)
        {
            // A space follows every word except the last, so the words are rejoined with single
            // spaces whatever spacing the title had.
            var run = new Run { Text = wordIndex < words.Length - 1 ? words[wordIndex] + " " : words[wordIndex] };
            // A word counts when its zero-based index or its text (ignoring case) is listed;
            // punctuation stays attached, so the word "Day!" does not match the entry "Day".
            var isExplicitlyColored = (hasIndexesToColor && indexesSet!.Contains(wordIndex))
                                      || (hasWordsToColor && wordsSet!.Contains(words[wordIndex]));
            // With explicit selection, the comparison acts as XOR: Shift off colors the listed
            // words, Shift on colors all the others. For the pattern with ColorAlternatorValue 3
            // and Shift on, the offset is 1, so words 1, 4 and 7 are colored and word 0 is
            // excluded.
            if (useExplicitSelection
                    ? Shift != isExplicitlyColored
                    : ColorAlternatorValue > 0 && wordIndex >= shiftOffset && (wordIndex - shiftOffset) % ColorAlternatorValue == 0)
            {
                run.Foreground = brush!;
            }

            SentenceOutput.Inlines.Add(run);
        }
    }

    /// <summary>
    /// Parses a comma-separated list of non-negative integer indices, e.g. "2" or "1, 5, 7".
    /// Invalid entries and negative values are ignored.
    /// </summary>
    private static HashSet<int> ParseColorIndexes(string colorIndexes)
    {
        // Repeated entries collapse into one, and indexes beyond the word count are kept but never
        // match a word.
        var result = new HashSet<int>();
        foreach (var token in colorIndexes.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            // For "1, x, -2, 5" the result is {1, 5}.
            if (int.TryParse(token, out var index) && index >= 0)
                result.Add(index);
        }

        return result;
    }

    /// <summary>
    /// Splits a comma-separated list of words into a set, trimming each entry.
    /// </summary>
    private static HashSet<string> ParseColorWords(string colorWords)
    {
        // The case-insensitive comparer makes "Day, day" a single entry that matches "DAY" in the
        // title.
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var token in colorWords.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            result.Add(token);
        }

        return result;
    }
}
