/*
 * Shows one visual value in one of three ways. A string ending in an image file extension goes to
 * a RenderDemonstrationControl, a string naming a private-use glyph goes to a FontIcon, and
 * anything else is shown as plain text. Each change of VisualInput runs DetermineRenderer, which
 * classifies the string, sets IconGlyph and asks EnableRender to show one renderer and collapse
 * the previous one. Renderers are built lazily, added to RenderRoot once and kept there. Their
 * one-way bindings back to this control let its size, alignment, foreground and input flow into
 * whichever child is visible.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class RenderVisualOutputControl : UserControl
{
    /// <summary>
    /// The default is the empty string, and a property-changed callback fires only when the value
    /// changes, so no renderer is created until VisualInput is set to something non-empty.
    /// </summary>
    public static readonly DependencyProperty VisualInputProperty = DependencyProperty.Register(
        nameof(VisualInput),
        typeof(string),
        typeof(RenderVisualOutputControl),
        new PropertyMetadata(string.Empty, OnVisualInputPropertyChanged));

    /// <summary>
    /// Forwarded only to the image renderer, through the binding made in EnsureImageRender.
    /// </summary>
    public static readonly DependencyProperty MonotoneIconProperty = DependencyProperty.Register(
        nameof(MonotoneIcon),
        typeof(bool),
        typeof(RenderVisualOutputControl),
        new PropertyMetadata(false, OnMonotoneIconPropertyChanged));

    /// <summary>
    /// Holds the one-character glyph string for the icon renderer; only DetermineRenderer sets it,
    /// and it is cleared to empty whenever the input is shown as an image or as text.
    /// </summary>
    public static readonly DependencyProperty IconGlyphProperty = DependencyProperty.Register(
        nameof(IconGlyph),
        typeof(string),
        typeof(RenderVisualOutputControl),
        new PropertyMetadata(string.Empty));

    /// <summary>
    /// Each renderer field stays null until its Ensure method first needs it, then holds that same
    /// instance from then on.
    /// </summary>
    private RenderDemonstrationControl? _imageRender;
    private FontIcon? _iconRender;
    private TextBlock? _textRender;
    /// <summary>
    /// The renderer currently made visible; EnableRender compares against it to decide whether an
    /// old renderer must be collapsed.
    /// </summary>
    private UIElement? _activeRender;

    public RenderVisualOutputControl()
    {
        InitializeComponent();
    }

    public string VisualInput
    {
        get => (string)GetValue(VisualInputProperty);
        set => SetValue(VisualInputProperty, value);
    }

    public bool MonotoneIcon
    {
        get => (bool)GetValue(MonotoneIconProperty);
        set => SetValue(MonotoneIconProperty, value);
    }

    public string IconGlyph
    {
        get => (string)GetValue(IconGlyphProperty);
        // Private setter, so the glyph can only be derived from VisualInput inside this control.
        private set => SetValue(IconGlyphProperty, value);
    }

    private static void OnMonotoneIconPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    private static void OnVisualInputPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is RenderVisualOutputControl control)
        {
            control.DetermineRenderer();
        }
    }

    /// <summary>
    /// The tests run in priority order, so "icon.png" is treated as an image before any glyph
    /// check. Any string matching neither test, including empty or whitespace, falls through to the
    /// text renderer.
    /// </summary>
    private void DetermineRenderer()
    {
        // Covers a null value set through SetValue, since the string checks below call methods on
        // it.
        var visualInput = VisualInput ?? string.Empty;

        if (VisualInputIsImage(visualInput))
        {
            IconGlyph = string.Empty;
            EnableRender(EnsureImageRender());
            return;
        }

        if (TryGetIconGlyph(visualInput, out var glyph))
        {
            // IconGlyph is set before the icon renderer is created, so its Glyph binding reads the
            // new value on first use.
            IconGlyph = glyph;
            EnableRender(EnsureIconRender());
            return;
        }

        IconGlyph = string.Empty;
        EnableRender(EnsureTextRender());
    }

    /// <summary>
    /// Creates the image renderer on the first call, collapsed and not hit-testable so it never
    /// takes pointer input itself; later calls return the cached instance.
    /// </summary>
    private RenderDemonstrationControl EnsureImageRender()
    {
        if (_imageRender is not null)
        {
            return _imageRender;
        }

        _imageRender = new RenderDemonstrationControl
        {
            IsHitTestVisible = false,
            Visibility = Visibility.Collapsed,
        };
        // Every binding uses this control as its source, so later changes to these properties on
        // this control keep reaching the child.
        _imageRender.SetBinding(RenderDemonstrationControl.MonotoneIconProperty, CreateBinding(nameof(MonotoneIcon)));
        _imageRender.SetBinding(Button.HeightProperty, CreateBinding(nameof(Button.Height)));
        _imageRender.SetBinding(Button.HorizontalAlignmentProperty, CreateBinding(nameof(Button.HorizontalAlignment)));
        _imageRender.SetBinding(Button.VerticalAlignmentProperty, CreateBinding(nameof(Button.VerticalAlignment)));
        _imageRender.SetBinding(RenderDemonstrationControl.ImageProperty, CreateBinding(nameof(VisualInput)));

        RenderRoot.Children.Add(_imageRender);

        return _imageRender;
    }

    private FontIcon EnsureIconRender()
    {
        if (_iconRender is not null)
        {
            return _iconRender;
        }

        _iconRender = new FontIcon
        {
            IsHitTestVisible = false,
            Visibility = Visibility.Collapsed,
        };
        _iconRender.SetBinding(FontIcon.ForegroundProperty, CreateBinding(nameof(FontIcon.Foreground)));
        _iconRender.SetBinding(FontIcon.GlyphProperty, CreateBinding(nameof(IconGlyph)));
        // The glyph size follows this control's Height, so setting Height scales the icon.
        _iconRender.SetBinding(FontIcon.FontSizeProperty, CreateBinding(nameof(FontIcon.Height)));
        _iconRender.SetBinding(Button.HorizontalAlignmentProperty, CreateBinding(nameof(Button.HorizontalAlignment)));
        _iconRender.SetBinding(Button.VerticalAlignmentProperty, CreateBinding(nameof(Button.VerticalAlignment)));

        RenderRoot.Children.Add(_iconRender);

        return _iconRender;
    }

    private TextBlock EnsureTextRender()
    {
        if (_textRender is not null)
        {
            return _textRender;
        }

        _textRender = new TextBlock
        {
            IsHitTestVisible = false,
            Visibility = Visibility.Collapsed,
        };
        _textRender.SetBinding(TextBlock.ForegroundProperty, CreateBinding(nameof(TextBlock.Foreground)));
        // The text renderer shows VisualInput unchanged, so an escape form outside the glyph
        // range, such as "&#x41;", appears as literal text.
        _textRender.SetBinding(TextBlock.TextProperty, CreateBinding(nameof(VisualInput)));
        _textRender.SetBinding(TextBlock.FontSizeProperty, CreateBinding(nameof(TextBlock.Height)));
        _textRender.SetBinding(TextBlock.HorizontalAlignmentProperty, CreateBinding(nameof(TextBlock.HorizontalAlignment)));
        _textRender.SetBinding(TextBlock.VerticalAlignmentProperty, CreateBinding(nameof(TextBlock.VerticalAlignment)));

        RenderRoot.Children.Add(_textRender);

        return _textRender;
    }

    /// <summary>
    /// The path is resolved against this control, so the name passed in must be one of its own
    /// properties.
    /// </summary>
    private Binding CreateBinding(string path)
    {
        return new Binding
        {
            Source = this,
            Path = new PropertyPath(path),
            Mode = BindingMode.OneWay,
        };
    }

    /// <summary>
    /// Keeps exactly one renderer visible. Re-selecting the active one only re-shows it, while
    /// switching collapses the previous one first; collapsed renderers stay in RenderRoot for
    /// reuse.
    /// </summary>
    private void EnableRender(UIElement renderEle)
    {
        if (_activeRender == renderEle)
        {
            if (renderEle.Visibility != Visibility.Visible)
            {
                renderEle.Visibility = Visibility.Visible;
            }
            return;
        }

        if (_activeRender is not null)
        {
            _activeRender.Visibility = Visibility.Collapsed;
        }

        _activeRender = renderEle;
        _activeRender.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Classifies by extension alone, ignoring case, so "Logo.PNG" counts as an image while a path
    /// with no extension, or with one such as .gif, does not.
    /// </summary>
    private static bool VisualInputIsImage(string visualInput)
    {
        return visualInput.EndsWith(".svg", StringComparison.OrdinalIgnoreCase) ||
               visualInput.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
               visualInput.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
               visualInput.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
               visualInput.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Accepts either a literal single private-use character or an escaped code point; surrounding
    /// whitespace is trimmed first.
    /// </summary>
    private static bool TryGetIconGlyph(string visualInput, out string iconGlyph)
    {
        iconGlyph = string.Empty;

        if (string.IsNullOrWhiteSpace(visualInput))
        {
            return false;
        }

        var normalisedInput = visualInput.Trim();
        // A single character already in the range is the glyph itself and is returned as is.
        if (normalisedInput.Length == 1 && IsPrivateUseGlyph(normalisedInput[0]))
        {
            iconGlyph = normalisedInput;
            return true;
        }

        // For example "&#xE710;" parses to 0xE710, which is in range and becomes the one-character
        // string for that glyph.
        if (TryParseCodePoint(normalisedInput, out var codePoint) && IsPrivateUseCodePoint(codePoint))
        {
            iconGlyph = char.ConvertFromUtf32(codePoint);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Recognises four prefixes. "&amp;#x" is tested before "&amp;#" because a hex entity also
    /// starts with "&amp;#" and would otherwise fail the decimal parse.
    /// </summary>
    private static bool TryParseCodePoint(string visualInput, out int codePoint)
    {
        codePoint = 0;

        if (visualInput.StartsWith("&#x", StringComparison.OrdinalIgnoreCase))
        {
            return int.TryParse(TrimSuffix(visualInput[3..], ';'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out codePoint);
        }

        if (visualInput.StartsWith("&#", StringComparison.Ordinal))
        {
            // Decimal form: "&#59152;" gives 59152, which is 0xE710.
            return int.TryParse(TrimSuffix(visualInput[2..], ';'), NumberStyles.Integer, CultureInfo.InvariantCulture, out codePoint);
        }

        // For these forms only the two-character prefix is removed, with no semicolon trimming:
        // "U+E710" gives "E710", parsed as hex 0xE710.
        if (visualInput.StartsWith(@"\u", StringComparison.OrdinalIgnoreCase) || visualInput.StartsWith("U+", StringComparison.OrdinalIgnoreCase))
        {
            return int.TryParse(visualInput[2..], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out codePoint);
        }

        return false;
    }

    /// <summary>
    /// Removes at most one trailing suffix character, so "E710;" becomes "E710", and a value
    /// without it comes back unchanged.
    /// </summary>
    private static string TrimSuffix(string value, char suffix)
    {
        return value.EndsWith(suffix) ? value[..^1] : value;
    }

    private static bool IsPrivateUseGlyph(char glyph)
    {
        return IsPrivateUseCodePoint(glyph);
    }

    /// <summary>
    /// The range runs from 0xE000 through 0xF8FF inclusive. It lies outside the surrogate block, so
    /// ConvertFromUtf32 gets a valid value that becomes a single UTF-16 char.
    /// </summary>
    private static bool IsPrivateUseCodePoint(int codePoint)
    {
        return codePoint >= 0xE000 && codePoint <= 0xF8FF;
    }
}
