/*
 * Defines a user control that wraps arbitrary content and applies a named theme to its own
 * resources. Because of the ContentProperty attribute, child elements written inside the control
 * in XAML are assigned to InnerContent. Setting Theme runs a change callback that passes this
 * control's merged resource dictionaries to AppControl.
 */
using System;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using BRALEREX.ElneRa.Communication.Helpers;

namespace BRALEREX.ElneRa.Components.Controls
{
    [ContentProperty(Name = nameof(InnerContent))]
    public sealed partial class SectionControl : UserControl
    {
        public SectionControl()
        {
            InitializeComponent();
        }

        public string Theme
        {
            get { return (string)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Theme.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.Register(
                name: nameof(Theme),
                propertyType: typeof(string),
                ownerType: typeof(SectionControl),
                typeMetadata: new PropertyMetadata(
                    defaultValue: null,
                    propertyChangedCallback: (s, _) =>
                    {
                        // The property-changed callback is static, so the sender is cast back to
                        // the control to reach its instance resources.
                        if (s is SectionControl control)
                        {
                            var mergedDictionaries = control.Resources.MergedDictionaries;

                            // Null and empty are treated alike, so an empty string is never passed
                            // on as a theme name.
                            if (!String.IsNullOrEmpty(control.Theme))
                            {
                                AppControl.SetTheme(control.Theme, mergedDictionaries);
                            }
                            else
                            {
                                // ElementTheme.Light is passed as its integer value, so clearing
                                // Theme falls back to a light default.
                                AppControl.RestoreDefaultTheme(mergedDictionaries, (int)ElementTheme.Light);
                            }
                        }
                    }));

        /// <summary>
        /// Holds the XAML child content and defaults to null.
        /// </summary>
        public object InnerContent
        {
            get => GetValue(InnerContentProperty);
            set => SetValue(InnerContentProperty, value);
        }

        // Using a DependencyProperty as the backing store for InnerContent.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty InnerContentProperty =
            DependencyProperty.Register(
                name: nameof(InnerContent),
                propertyType: typeof(object),
                ownerType: typeof(SectionControl),
                typeMetadata: new PropertyMetadata(
                    defaultValue: null));
    }
}
