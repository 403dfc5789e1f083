namespace BRALEREX.ElneRa.Components
{
    namespace Controls
    {
        public sealed partial class DirectEnumValueControl : Microsoft.UI.Xaml.Controls.UserControl
        {
            private bool _isApplying;
            private bool _suppressCommand;
            private object _pendingValue;
            
            private sealed class EnumItem
            {
                public string Display                   { get; init; }
                public object EnumValue                 { get; init; }
            }

            public DirectEnumValueControl()
            {
                InitializeComponent();
                Loaded += (_, __) =>
                {
                    ApplyAutomationId();
                    ScheduleApplySelection();
                };
            }

            private void ApplyAutomationId()
            {
                string automationId = Microsoft.UI.Xaml.Automation.AutomationProperties.GetAutomationId(this);
                if (!string.IsNullOrWhiteSpace(automationId))
                {
                    Microsoft.UI.Xaml.Automation.AutomationProperties.SetAutomationId(ComboBoxList, automationId);
                }
            }

            public string Title
            {
                get => (string)GetValue(TitleProperty);
                set => SetValue(TitleProperty, value);
            }

            public object Value
            {
                get => GetValue(ValueProperty);
                set => SetValue(ValueProperty, value);
            }

            public System.Type EnumType
            {
                get => (System.Type)GetValue(EnumTypeProperty);
                set => SetValue(EnumTypeProperty, value);
            }

            public string TranslationPrefix
            {
                get => (string)GetValue(TranslationPrefixProperty);
                set => SetValue(TranslationPrefixProperty, value);
            }

            public Microsoft.UI.Xaml.Controls.Orientation Orientation
            {
                get => (Microsoft.UI.Xaml.Controls.Orientation)GetValue(OrientationProperty);
                set => SetValue(OrientationProperty, value);
            }

            public Microsoft.UI.Xaml.GridLength HorizontalTitleSize
            {
                get => (Microsoft.UI.Xaml.GridLength)GetValue(HorizontalTitleSizeProperty);
                set => SetValue(HorizontalTitleSizeProperty, value);
            }

            public bool AutoValueSize
            {
                get => (bool)GetValue(AutoValueSizeProperty);
                set => SetValue(AutoValueSizeProperty, value);
            }

            public bool ReadOnly
            {
                get => (bool)GetValue(ReadOnlyProperty);
                set => SetValue(ReadOnlyProperty, value);
            }

            public System.Windows.Input.ICommand ChangedCommand
            {
                get => (System.Windows.Input.ICommand)GetValue(ChangedCommandProperty);
                set => SetValue(ChangedCommandProperty, value);
            }

            private static void OnValueChanged(Microsoft.UI.Xaml.DependencyObject d, Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
            {
                var control = (DirectEnumValueControl)d;
                if (Equals(e.OldValue, e.NewValue))
                {
                    return;
                }
                control._pendingValue = e.NewValue;
                control.ScheduleApplySelection();
            }

            private static void OnEnumTypeChanged(Microsoft.UI.Xaml.DependencyObject d, Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
            {
                var control = (DirectEnumValueControl)d;
                System.Type enumType = control.EnumType;
                if (enumType == null || !enumType.IsEnum)
                {
                    control.ComboBoxList.ItemsSource = null;
                    control.ScheduleApplySelection();
                    return;
                }

                var items = new System.Collections.Generic.List<EnumItem>();
                foreach (object enumValue in System.Enum.GetValues(enumType))
                {
                    string name = enumValue.ToString();
                    items.Add(new EnumItem
                    {
                        Display = string.IsNullOrEmpty(control.TranslationPrefix)
                            ? GetEnumDescription(name, enumType)
                            : GetTranslatedDisplay(control.TranslationPrefix, name),
                        EnumValue = enumValue
                    });
                }
                control.ComboBoxList.ItemsSource = items;
                control.ScheduleApplySelection();
            }

            private static string GetTranslatedDisplay(string translationPrefix, string name)
            {
                if (name.ToLower() == "none")
                {
                    return BRALEREX.ElneRa.Shared.Localization.Strings.common_select_type;
                }
                return BRALEREX.ElneRa.Shared.Localization.Strings.ResourceManager.GetString(translationPrefix + "_" + name.ToLower());
            }

            private void ScheduleApplySelection()
            {
                DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Low, ApplySelection);
            }

            private void ApplySelection()
            {
                if (_isApplying)
                {
                    return;
                }
                if (ComboBoxList?.ItemsSource == null)
                {
                    return;
                }

                _isApplying = true;
                _suppressCommand = true;
                try
                {
                    object target = _pendingValue ?? Value;
                    if (target is string text && (EnumType?.IsEnum ?? false))
                    {
                        try
                        {
                            target = System.Enum.Parse(EnumType, text, true);
                        }
                        catch
                        {
                        }
                    }

                    if (target == null)
                    {
                        ComboBoxList.SelectedIndex = -1;
                        return;
                    }

                    if (ComboBoxList.ItemsSource is System.Collections.IEnumerable source)
                    {
                        foreach (object entry in source)
                        {
                            if (entry is EnumItem item)
                            {
                                string itemKey = item.EnumValue.ToString().Replace("_", "").ToLower();
                                string targetKey = target.ToString().Replace("_", "").ToLower();
                                if (Equals(itemKey, targetKey))
                                {
                                    if (!Equals(ComboBoxList.SelectedItem, item))
                                    {
                                        ComboBoxList.SelectedItem = item;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    ComboBoxList.SelectedIndex = -1;
                }
                finally
                {
                    _pendingValue = null;
                    _suppressCommand = false;
                    _isApplying = false;
                }
            }

            private void ComboBoxList_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
            {
                if (_isApplying)
                {
                    return;
                }

                object selected = (ComboBoxList.SelectedItem as EnumItem)?.EnumValue;
                if (!Equals(Value, selected))
                {
                    _isApplying = true;
                    try
                    {
                        Value = selected;
                    }
                    finally
                    {
                        _isApplying = false;
                    }
                }

                if (_suppressCommand)
                {
                    return;
                }

                System.Windows.Input.ICommand command = ChangedCommand;
                if (command != null && command.CanExecute(selected))
                {
                    command.Execute(selected);
                }
            }

            private static string GetEnumDescription(string name, System.Type enumType)
            {
                System.Reflection.FieldInfo field = enumType.GetField(name);
                System.ComponentModel.DescriptionAttribute attribute = field == null
                    ? null
                    : System.Reflection.CustomAttributeExtensions.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>(field);
                return attribute?.Description ?? name;
            }
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty TitleProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "Title", typeof(string), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(string.Empty));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty ValueProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "Value", typeof(object), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(null, OnValueChanged));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty EnumTypeProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "EnumType", typeof(System.Type), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(null, OnEnumTypeChanged));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty TranslationPrefixProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "TranslationPrefix", typeof(string), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(null, OnEnumTypeChanged));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty OrientationProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "Orientation", typeof(Microsoft.UI.Xaml.Controls.Orientation), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(Microsoft.UI.Xaml.Controls.Orientation.Vertical));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty HorizontalTitleSizeProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "HorizontalTitleSize", typeof(Microsoft.UI.Xaml.GridLength), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(new Microsoft.UI.Xaml.GridLength(3, Microsoft.UI.Xaml.GridUnitType.Star)));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty AutoValueSizeProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "AutoValueSize", typeof(bool), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(false));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty ReadOnlyProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "ReadOnly", typeof(bool), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(false));
            
            public static readonly Microsoft.UI.Xaml.DependencyProperty ChangedCommandProperty = Microsoft.UI.Xaml.DependencyProperty.Register(
                "ChangedCommand", typeof(System.Windows.Input.ICommand), typeof(DirectEnumValueControl),
                new Microsoft.UI.Xaml.PropertyMetadata(null));
        }
    }
}
