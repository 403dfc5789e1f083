/*
 * Looks up a display name for a bound value in a bindable list of items. The value's string form
 * is matched against each item's Value property, found by reflection, and the matching item's
 * DisplayName is returned. Null, empty or "0" keys give UnsetText. A missing list, no match or a
 * value whose ToString fails give UnknownText. Because the class derives from DependencyObject,
 * ItemsSource and both texts can be set by binding.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections;
using System.Reflection;

namespace BRALEREX.ElneRa.Components.Converters
{
    public sealed class ValueToDisplayNameConverter : DependencyObject, IValueConverter
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                nameof(ItemsSource),
                typeof(IEnumerable),
                typeof(ValueToDisplayNameConverter),
                new PropertyMetadata(null)
            );

        public static readonly DependencyProperty UnknownTextProperty =
            DependencyProperty.Register(
                nameof(UnknownText),
                typeof(string),
                typeof(ValueToDisplayNameConverter),
                new PropertyMetadata("Unknown")
            );

        public static readonly DependencyProperty UnsetTextProperty =
            DependencyProperty.Register(
                nameof(UnsetText),
                typeof(string),
                typeof(ValueToDisplayNameConverter),
                new PropertyMetadata("Unset")
            );

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string UnknownText
        {
            get => (string)GetValue(UnknownTextProperty);
            set => SetValue(UnknownTextProperty, value);
        }

        public string UnsetText
        {
            get => (string)GetValue(UnsetTextProperty);
            set => SetValue(UnsetTextProperty, value);
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null)
                return UnsetText;

            string key;
            try
            {
                key = value.ToString();
            }
            catch
            {
                return UnknownText;
            }

            // "0" counts as unset, so a bound int 0 shows UnsetText even when an item has Value 0.
            if (string.IsNullOrEmpty(key) || key == "0")
                return UnsetText;

            var items = ItemsSource;
            // This check runs after the unset cases, so null or zero keys still show UnsetText
            // before ItemsSource is set.
            if (items == null)
                return UnknownText;

            foreach (var item in items)
            {
                if (item == null) continue;

                // Properties are resolved through each item's runtime type, so the list may mix
                // item types.
                var itemType = item.GetType();

                // Look for a property named "Value" (case-insensitive, public/instance).
                var valueProp = itemType.GetProperty(
                    "Value",
                    BindingFlags.IgnoreCase
                  | BindingFlags.Public
                  | BindingFlags.Instance);

                if (valueProp == null)
                    continue;  // Skip items that lack a Value property

                // Matching uses ordinal, case-sensitive string equality: an int 5 matches the key
                // "5", but "abc" does not match "ABC".
                string itemValue;
                try
                {
                    // A null Value throws on ToString and lands in the catch, so such items are
                    // skipped.
                    itemValue = valueProp.GetValue(item).ToString();
                }
                catch
                {
                    // If reading Value fails, skip this item
                    continue;
                }

                // Only compare canon strings
                if (itemValue == key)
                {
                    // Return DisplayName, continue lookup if no DisplayName exists
                    var dispProp = itemType.GetProperty(
                        "DisplayName",
                        BindingFlags.IgnoreCase
                      | BindingFlags.Public
                      | BindingFlags.Instance);

                    // A match without a DisplayName property does not end the search, so a later
                    // item with the same Value can still supply the name. A null DisplayName gives
                    // UnknownText.
                    if (dispProp != null)
                        return dispProp.GetValue(item)?.ToString() ?? UnknownText;
                }
            }

            // No matching "Value" found:
            return UnknownText;
        }
        /// <summary>
        /// Display names are not mapped back to values; converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();        }
    }
}
