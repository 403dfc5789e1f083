/*
 * Reports whether a bound bolt is the currently selected one, for use in per-item bindings. The
 * converter is a DependencyObject so that SelectedBolt can itself be bound. Convert reads that
 * property on each call and compares by Id when both Ids are present, falling back to reference
 * identity otherwise.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System;

namespace BRALEREX.ElneRa.Components.Converters;

public sealed class BoltIsCurrentConverter : DependencyObject, IValueConverter
{
    // Bind this to the current selected bolt in your VM/page.
    public static readonly DependencyProperty SelectedBoltProperty =
        DependencyProperty.Register(
            nameof(SelectedBolt),
            typeof(BoltReadDto),
            typeof(BoltIsCurrentConverter),
            new PropertyMetadata(null));

    public BoltReadDto? SelectedBolt
    {
        get => (BoltReadDto?)GetValue(SelectedBoltProperty);
        set => SetValue(SelectedBoltProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var bolt = value as BoltReadDto;
        var selected = SelectedBolt;

        // A missing item or no selection counts as not current, so nothing is highlighted.
        if (bolt is null || selected is null)
            return false;

        // Prefer ID comparison if available
        if (!string.IsNullOrWhiteSpace(bolt.Id) && !string.IsNullOrWhiteSpace(selected.Id))
            return bolt.Id == selected.Id;

        // Fallback: reference comparison
        return ReferenceEquals(bolt, selected);
    }

    /// <summary>
    /// One-way only: a two-way binding through this converter throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
        => throw new NotImplementedException();
}
