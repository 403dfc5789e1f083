using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// Komponent Windows do wyswietlania labelek na gorze okna
/// </summary>
public sealed partial class InfoLabel : UserControl
{
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        nameof(Title), typeof(string), typeof(InfoLabel), new PropertyMetadata(string.Empty));

    /// <summary>
    /// Changing Value calls OnDisplayValueChanged, because DisplayValue is a computed property and
    /// the XAML binds it with x:Bind's default one-time mode, so it would not refresh on its own.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        nameof(Value), typeof(string), typeof(InfoLabel), new PropertyMetadata(string.Empty, OnDisplayValueChanged));

    /// <summary>
    /// Defaults to a dash. A change here also refreshes DisplayValue, since the fallback is shown
    /// whenever Value is null or empty.
    /// </summary>
    public static readonly DependencyProperty NoValueFallbackProperty = DependencyProperty.Register(
        nameof(NoValueFallback), typeof(string), typeof(InfoLabel), new PropertyMetadata("-", OnDisplayValueChanged));

    /// <summary>
    /// No change callback is needed here because the suffix TextBlock binds this property directly
    /// with Mode=OneWay.
    /// </summary>
    public static readonly DependencyProperty ValueSuffixProperty = DependencyProperty.Register(
        nameof(ValueSuffix), typeof(string), typeof(InfoLabel), new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty ValueTextWrappingProperty = DependencyProperty.Register(
        nameof(ValueTextWrapping), typeof(TextWrapping), typeof(InfoLabel), new PropertyMetadata(defaultValue: TextWrapping.NoWrap));

    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
        nameof(Orientation), typeof(Orientation), typeof(InfoLabel), new PropertyMetadata(Orientation.Vertical));

    /// <summary>
    /// Defaults to a star size of 3, meaning a weight of 3 against the other star-sized columns
    /// rather than a fixed width.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty = DependencyProperty.Register(
        nameof(HorizontalTitleSize), typeof(GridLength), typeof(InfoLabel), new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static readonly DependencyProperty AutoValueSizeProperty = DependencyProperty.Register(
        nameof(AutoValueSize), typeof(bool), typeof(InfoLabel), new PropertyMetadata(false));

    public InfoLabel()
    {
        // InitializeComponent creates the compiled Bindings object that OnDisplayValueChanged uses
        // to re-evaluate every x:Bind in this control, including the text that gets copied to the
        // clipboard.
        InitializeComponent();
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    /// <summary>
    /// Tekst wyświetlany na labelce
    /// </summary>
    /// <remarks>
    /// Pod spodem korzysta z <see cref="DisplayValue"/>, ktory jest property Read-only.
    /// Dlatego trzeba ręcznie powiadomić listenery.
    /// </remarks>
    public string Value
    {
        // Null and empty are treated alike: either one makes DisplayValue show NoValueFallback.
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    /// <summary>
    /// Wartość użyta jeżeli <see cref="Value"/> jest puste
    /// </summary>
    public string NoValueFallback
    {
        get => (string)GetValue(NoValueFallbackProperty);
        set => SetValue(NoValueFallbackProperty, value);
    }

    /// <summary>
    /// Wartość wyświetlana na ekranie
    /// </summary>
    /// <remarks>
    /// <see cref="Value"/> jeżeli nie jest puste inaczej <see cref="NoValueFallback"/>
    /// </remarks>
    public string DisplayValue => string.IsNullOrEmpty(Value) ? NoValueFallback : Value;

    /// <summary>
    /// Dodatkowa <b>cześć</b> wartości do poprawnego wyświetlania np. z jednostkami
    /// </summary>
    public string ValueSuffix
    {
        get => (string)GetValue(ValueSuffixProperty);
        set => SetValue(ValueSuffixProperty, value);
    }

    /// <summary>
    /// Domyślnie <see cref="TextWrapping.NoWrap"/>
    /// </summary>
    public TextWrapping ValueTextWrapping
    {
        get => (TextWrapping)GetValue(ValueTextWrappingProperty);
        set => SetValue(ValueTextWrappingProperty, value);
    }

    /// <summary>
    /// Przy zmianie <see cref="Value"/> lub <see cref="NoValueFallback"/> danego obiektu wykonywane jest powiadomienie
    /// dla listenerów
    /// </summary>
    /// <remarks>
    /// <see cref="DisplayValue"/> to zwracane Read-only Property zatem trzeba ręcznie wywołać notify
    /// </remarks>
    private static void OnDisplayValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((InfoLabel)d).Bindings.Update();
    }

    /// <summary>
    /// Defaults to Vertical.
    /// </summary>
    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public GridLength HorizontalTitleSize
    {
        get => (GridLength)GetValue(HorizontalTitleSizeProperty);
        set => SetValue(HorizontalTitleSizeProperty, value);
    }

    public bool AutoValueSize
    {
        get => (bool)GetValue(AutoValueSizeProperty);
        set => SetValue(AutoValueSizeProperty, value);
    }
}
