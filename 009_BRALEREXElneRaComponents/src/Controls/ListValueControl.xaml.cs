/*
 * A WinUI user control that shows a titled combo box over ListValueItem entries and keeps its
 * selection in step with a bindable Value. Changes to Items, Value and OutputObject each go
 * through a static property-changed callback that pushes state onto ComboBoxList. OutputObject
 * decides whether the combo box matches whole items or the items' Value member. Each change of
 * Value that is not equal to the old one also queues ChangedCommand on the control's dispatcher.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using BRALEREX.ElneRa.Shared.Models;
using System.Windows.Input;
using Microsoft.UI.Xaml.Media;

namespace BRALEREX.ElneRa.Components.Controls
{
    public sealed partial class ListValueControl : UserControl
    {
        public ListValueControl()
        {
            this.InitializeComponent();

            // Needed because the OutputObject callback only fires on a change, so the default of
            // false would otherwise never set the path to "Value"; it must follow
            // InitializeComponent, which creates ComboBoxList.
            ApplySelectedValuePath();
        }

        #region Dependency Properties
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(ListValueControl), new PropertyMetadata(null));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Default null; OnValueChanged pushes each new value into the combo box and runs
        /// ChangedCommand.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(object), typeof(ListValueControl), new PropertyMetadata(null, OnValueChanged));

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// When true, Value is a whole ListValueItem; when false, it is the item's Value member.
        /// </summary>
        public static readonly DependencyProperty OutputObjectProperty =
            DependencyProperty.Register(nameof(OutputObject), typeof(bool), typeof(ListValueControl), new PropertyMetadata(false, OnOutputObjectChanged));

        public bool OutputObject
        {
            get => (bool)GetValue(OutputObjectProperty);
            set => SetValue(OutputObjectProperty, value);
        }

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(
                nameof(Orientation),
                typeof(Orientation),
                typeof(ListValueControl),
                new PropertyMetadata(Orientation.Vertical));

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }
        
        /// <summary>
        /// Default is a 3-star proportional width.
        /// </summary>
        public static readonly DependencyProperty HorizontalTitleSizeProperty =
            DependencyProperty.Register(
                nameof(HorizontalTitleSize),
                typeof(GridLength),
                typeof(ListValueControl),
                new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

        public GridLength HorizontalTitleSize
        {
            get => (GridLength)GetValue(HorizontalTitleSizeProperty);
            set => SetValue(HorizontalTitleSizeProperty, value);
        }

        public static readonly DependencyProperty AutoValueSizeProperty =
            DependencyProperty.Register(nameof(AutoValueSize), typeof(bool), typeof(ListValueControl), new PropertyMetadata(false));

        public bool AutoValueSize
        {
            get => (bool)GetValue(AutoValueSizeProperty);
            set => SetValue(AutoValueSizeProperty, value);
        }

        /// <summary>
        /// The callback runs only when a different collection instance is assigned, not when the
        /// same collection is changed in place.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(IEnumerable<ListValueItem>), typeof(ListValueControl), new PropertyMetadata(null, OnItemsChanged));

        public IEnumerable<ListValueItem> Items
        {
            get => (IEnumerable<ListValueItem>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// Executed with the new Value after each change, if CanExecute allows it.
        /// </summary>
        public static readonly DependencyProperty ChangedCommandProperty =
            DependencyProperty.Register(nameof(ChangedCommand), typeof(ICommand), typeof(ListValueControl), new PropertyMetadata(null));

        public ICommand ChangedCommand
        {
            get => (ICommand)GetValue(ChangedCommandProperty);
            set => SetValue(ChangedCommandProperty, value);
        }

        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.Register(nameof(Placeholder), typeof(string), typeof(ListValueControl), new PropertyMetadata(string.Empty));

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }
        #endregion

        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (ListValueControl)d;

            // Сбрасываем выбор и оптимистично синхронизируем его с текущим значением
            ctl.ComboBoxList.SelectedIndex = -1;
            // Reapplied before matching so SelectedIndex and SelectedValue are read in the current
            // mode.
            ctl.ApplySelectedValuePath();
            // A null Value, or one whose ToString is empty, leaves the selection cleared at -1.
            // Otherwise, after the list search below, object mode falls back to selecting Value
            // itself when no item matched, and value mode sets SelectedValue to Value.
            if (ctl.Value != null && !string.IsNullOrEmpty(ctl.Value.ToString()))
            {
                if (ctl.Items != null)
                {
                    // Если список содержит объекты
                    if (ctl.OutputObject)
                    {
                        // Matches the same item, or, when Value is a ListValueItem, any item with
                        // an equal inner Value, so a separate instance with Value "A" still
                        // selects the list entry holding "A"; yields null when nothing matches.
                        var item = ctl.Items.FirstOrDefault(x =>
                            Equals(x, ctl.Value) || (ctl.Value is ListValueItem vi && Equals(x.Value, vi.Value)));

                        ctl.ComboBoxList.SelectedItem = item;
                    }
                    else
                    {
                        // Если в списке не объекты
                        var idx = ctl.Items.ToList()
                            .FindIndex(x => Equals(x.Value, ctl.Value));

                        // FindIndex gives -1 when no item matches, which keeps the selection
                        // empty; with item values "A","B" and Value "B" the index is 1.
                        ctl.ComboBoxList.SelectedIndex = idx;
                    }
                }

                // Есть значения (но не в списке)
                if (ctl.OutputObject)
                {
                    // Если список содержит объекты
                    if (ctl.ComboBoxList.SelectedItem == null)
                        ctl.ComboBoxList.SelectedItem = ctl.Value;
                }
                else
                {
                    // Если список содержит строки
                    ctl.ComboBoxList.SelectedValue = ctl.Value;
                }
            }
        }

        private static void OnOutputObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (ListValueControl)d;
            // Only the path changes; the current selection is not matched again until Items or
            // Value changes.
            ctl.ApplySelectedValuePath();
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (ListValueControl)d;

            // Uses Equals, so an equal boxed value also stops both the combo box sync and the
            // command.
            if (Equals(e.OldValue, e.NewValue))
                return;

            // Оптимистично синхронизируем списковый элемент, если нужно
            if (ctl.ComboBoxList != null)
            {
                // Each branch writes only when the selection differs, so a Value that already
                // matches the combo box leaves it untouched.
                if (ctl.OutputObject)
                {
                    // Если список содержит объекты
                    if (!Equals(ctl.ComboBoxList.SelectedItem, e.NewValue))
                    {
                        ctl.ComboBoxList.SelectedItem = e.NewValue;
                    }
                }
                else
                {
                    // Если список содержит строки
                    if (!Equals(ctl.ComboBoxList.SelectedValue, e.NewValue))
                    {
                        ctl.ComboBoxList.SelectedValue = e.NewValue;
                    }
                }
            }

            // Read once here, so the queued action runs the command that was set when the change
            // happened.
            var cmd = ctl.ChangedCommand;

            if (cmd == null)
                return;

            // Runs after this callback has returned, with CanExecute checked at that time against
            // the new value.
            ctl.DispatcherQueue.TryEnqueue(() =>
            {
                if (cmd.CanExecute(e.NewValue))
                    cmd.Execute(e.NewValue);
            });
        }

        private void ApplySelectedValuePath()
        {
            // ComboBoxList is null until InitializeComponent has created it.
            if (ComboBoxList is null)
                return;

            // An empty path makes SelectedValue the whole item; "Value" makes it the
            // ListValueItem's Value member.
            ComboBoxList.SelectedValuePath = OutputObject
                ? string.Empty
                : "Value";
        }
    }
}
