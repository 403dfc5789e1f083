/*
 * A UserControl that shows a titled string value chosen from the members of an enum type. Setting
 * EnumType builds EnumValues, one item per member pairing its name with its Description attribute
 * text, or with the name when there is none. Setting Value runs it through FindValueInEnum, which
 * turns a member name or description into the exact member name. Normalization reads EnumType at
 * the moment Value changes, so a Value set before EnumType stays as given until Value is set
 * again.
 */
namespace BRALEREX.ElneRa.Components.Controls;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

public sealed partial class EnumValueControl : UserControl, INotifyPropertyChanged
{
    #region 1. Fields

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Backing field for EnumValues; it is not a dependency property, so bound views learn of a new
    /// list only through the PropertyChanged event raised in the setter.
    /// </summary>
    IEnumerable _enumValues;

    #endregion

    #region 2. Constructor

    public EnumValueControl()
    {
        InitializeComponent();
    }

    #endregion

    #region 4. Public properties

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (EnumValueControl)d;
        // Use the normalized enum member name so the ComboBox SelectedValue is correct
        control.Value = control.FindValueInEnum(control.Value);
    }

    public Type EnumType
    {
        get => (Type)GetValue(EnumTypeProperty);
        set => SetValue(EnumTypeProperty, value);
    }

    public bool ReadOnly
    {
        get => (bool)GetValue(ReadOnlyProperty);
        set => SetValue(ReadOnlyProperty, value);
    }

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

    public IEnumerable EnumValues
    {
        get => _enumValues;
        set
        {
            _enumValues = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EnumValues)));
        }
    }

    /// <summary>
    /// Returns the DescriptionAttribute text of the named enum field, or the name itself when the
    /// field is missing or has no description.
    /// </summary>
    static string GetEnumDescription(string name, Type enumType)
    {
        FieldInfo fi = enumType.GetField(name);
        if (fi != null)
        {
            var descAttr = fi.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>();
            if (descAttr != null)
            {
                return descAttr.Description;
            }
        }
        return name;
    }

    string FindValueInEnum(string input)
    {
        // Null or empty input, or a missing or non-enum EnumType, leaves the value untouched,
        // untrimmed included.
        if (EnumType == null || !EnumType.IsEnum || string.IsNullOrEmpty(input))
        {
            return input;
        }

        var names = Enum.GetNames(EnumType);
        foreach (var name in names)
        {
            var display = GetEnumDescription(name, EnumType);

            // Input is trimmed and matched without regard to case against both the name and the
            // display text. Members are tried in Enum.GetNames order, so the first member whose
            // name or description matches wins.
            if (string.Equals(input.Trim(), name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(input.Trim(), display, StringComparison.OrdinalIgnoreCase))
            {
                return name; // good, normalized
            }
        }
        // Unmatched input is kept trimmed rather than rejected, so Value can hold a string that
        // names no member.
        return input.Trim(); // fallback, raw string
    }

    static void OnEnumTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (EnumValueControl)d;
        // A null or non-enum Type clears the list instead of throwing.
        if (e.NewValue is Type type && type.IsEnum)
        {
            var items = new List<EnumItem>();
            foreach (var name in Enum.GetNames(type))
            {
                var display = GetEnumDescription(name, type);
                items.Add(new EnumItem { Name = name, Display = display });
            }
            control.EnumValues = items;
        }
        else
        {
            control.EnumValues = null;
        }
    }

    /// <summary>
    /// Item bound in the list; Name is the value stored in Value, Display the text shown.
    /// </summary>
    private class EnumItem
    {
        public string Name { get; set; }
        public string Display { get; set; }
    }

    #endregion

    #region 15. Dependency properties

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string),
            typeof(EnumValueControl), new PropertyMetadata(string.Empty));

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(string),
            typeof(EnumValueControl), new PropertyMetadata(string.Empty, OnValueChanged));

    public static readonly DependencyProperty EnumTypeProperty =
        DependencyProperty.Register(nameof(EnumType), typeof(Type),
            typeof(EnumValueControl), new PropertyMetadata(null, OnEnumTypeChanged));

    public static readonly DependencyProperty ReadOnlyProperty =
        DependencyProperty.Register(nameof(ReadOnly), typeof(bool),
            typeof(EnumValueControl), new PropertyMetadata(false));

    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(nameof(Orientation), typeof(Orientation),
            typeof(EnumValueControl), new PropertyMetadata(Orientation.Horizontal));

    /// <summary>
    /// Default title column is a 3-star share of the row width.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty =
        DependencyProperty.Register(nameof(HorizontalTitleSize), typeof(GridLength),
            typeof(EnumValueControl), new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    public static readonly DependencyProperty AutoValueSizeProperty =
        DependencyProperty.Register(nameof(AutoValueSize), typeof(bool),
            typeof(EnumValueControl), new PropertyMetadata(false));

    #endregion
}
