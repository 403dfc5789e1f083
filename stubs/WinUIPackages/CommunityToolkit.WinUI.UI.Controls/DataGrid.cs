// Stand-in, Linux build only, for the CommunityToolkit.WinUI.UI.Controls.DataGrid package: the grid with
// the properties, events and methods the project's code and its XamlTypeInfo use. It draws nothing,
// creates no rows and raises no events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CommunityToolkit.WinUI.UI.Controls
{
    public class DataGrid : Control
    {
#pragma warning disable CS0067 // never raised: the stand-in shows no rows
        public event EventHandler<DataGridRowEventArgs>? LoadingRow;
        public event EventHandler<DataGridRowEventArgs>? UnloadingRow;
        public event SelectionChangedEventHandler? SelectionChanged;
        public event EventHandler<DataGridColumnEventArgs>? Sorting;
        public event EventHandler<DataGridAutoGeneratingColumnEventArgs>? AutoGeneratingColumn;
#pragma warning restore CS0067

        public ObservableCollection<DataGridColumn> Columns { get; } = new();
        public ObservableCollection<Style> RowGroupHeaderStyles { get; } = new();
        /// <summary>
        /// An empty list that nothing fills. Selecting rows never adds to it, whereas the toolkit
        /// grid's SelectedItems lists the rows that are currently selected.
        /// </summary>
        public IList SelectedItems { get; } = new List<object>();
        /// <summary>
        /// Always true here, since no cell is edited or checked. In the toolkit grid it turns false
        /// while a row or cell has validation errors.
        /// </summary>
        public bool IsValid => true;

        /// <summary>
        /// Does nothing, so no row or column is brought into view. The toolkit grid scrolls until
        /// the given item and column are visible.
        /// </summary>
        public void ScrollIntoView(object item, DataGridColumn column)
        {
        }

        public static readonly DependencyProperty AlternatingRowBackgroundProperty = Register<Brush?>(nameof(AlternatingRowBackground), null);
        public static readonly DependencyProperty AlternatingRowForegroundProperty = Register<Brush?>(nameof(AlternatingRowForeground), null);
        public static readonly DependencyProperty AreRowDetailsFrozenProperty = Register(nameof(AreRowDetailsFrozen), false);
        public static readonly DependencyProperty AreRowGroupHeadersFrozenProperty = Register(nameof(AreRowGroupHeadersFrozen), true);
        public static readonly DependencyProperty AutoGenerateColumnsProperty = Register(nameof(AutoGenerateColumns), true);
        public static readonly DependencyProperty CanUserReorderColumnsProperty = Register(nameof(CanUserReorderColumns), true);
        public static readonly DependencyProperty CanUserResizeColumnsProperty = Register(nameof(CanUserResizeColumns), true);
        public static readonly DependencyProperty CanUserSortColumnsProperty = Register(nameof(CanUserSortColumns), true);
        public static readonly DependencyProperty CellStyleProperty = Register<Style?>(nameof(CellStyle), null);
        public static readonly DependencyProperty ClipboardCopyModeProperty = Register(nameof(ClipboardCopyMode), DataGridClipboardCopyMode.ExcludeHeader);
        public static readonly DependencyProperty ColumnHeaderHeightProperty = Register(nameof(ColumnHeaderHeight), double.NaN);
        public static readonly DependencyProperty ColumnHeaderStyleProperty = Register<Style?>(nameof(ColumnHeaderStyle), null);
        public static readonly DependencyProperty ColumnWidthProperty = Register(nameof(ColumnWidth), new DataGridLength(1, DataGridLengthUnitType.Auto));
        public static readonly DependencyProperty CurrentColumnProperty = Register<DataGridColumn?>(nameof(CurrentColumn), null);
        public static readonly DependencyProperty DataFetchSizeProperty = Register(nameof(DataFetchSize), 3.0);
        public static readonly DependencyProperty DragIndicatorStyleProperty = Register<Style?>(nameof(DragIndicatorStyle), null);
        public static readonly DependencyProperty DropLocationIndicatorStyleProperty = Register<Style?>(nameof(DropLocationIndicatorStyle), null);
        public static readonly DependencyProperty FrozenColumnCountProperty = Register(nameof(FrozenColumnCount), 0);
        public static readonly DependencyProperty GridLinesVisibilityProperty = Register(nameof(GridLinesVisibility), DataGridGridLinesVisibility.None);
        public static readonly DependencyProperty HeadersVisibilityProperty = Register(nameof(HeadersVisibility), DataGridHeadersVisibility.Column);
        public static readonly DependencyProperty HorizontalGridLinesBrushProperty = Register<Brush?>(nameof(HorizontalGridLinesBrush), null);
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = Register(nameof(HorizontalScrollBarVisibility), ScrollBarVisibility.Auto);
        public static readonly DependencyProperty IncrementalLoadingThresholdProperty = Register(nameof(IncrementalLoadingThreshold), 3.0);
        public static readonly DependencyProperty IncrementalLoadingTriggerProperty = Register(nameof(IncrementalLoadingTrigger), IncrementalLoadingTrigger.Edge);
        public static readonly DependencyProperty IsReadOnlyProperty = Register(nameof(IsReadOnly), false);
        public static readonly DependencyProperty ItemsSourceProperty = Register<IEnumerable?>(nameof(ItemsSource), null);
        public static readonly DependencyProperty MaxColumnWidthProperty = Register(nameof(MaxColumnWidth), double.PositiveInfinity);
        public static readonly DependencyProperty MinColumnWidthProperty = Register(nameof(MinColumnWidth), 0.0);
        public static readonly DependencyProperty RowBackgroundProperty = Register<Brush?>(nameof(RowBackground), null);
        public static readonly DependencyProperty RowDetailsTemplateProperty = Register<DataTemplate?>(nameof(RowDetailsTemplate), null);
        public static readonly DependencyProperty RowDetailsVisibilityModeProperty = Register(nameof(RowDetailsVisibilityMode), DataGridRowDetailsVisibilityMode.Collapsed);
        public static readonly DependencyProperty RowForegroundProperty = Register<Brush?>(nameof(RowForeground), null);
        public static readonly DependencyProperty RowGroupHeaderPropertyNameAlternativeProperty = Register<string?>(nameof(RowGroupHeaderPropertyNameAlternative), null);
        public static readonly DependencyProperty RowHeaderStyleProperty = Register<Style?>(nameof(RowHeaderStyle), null);
        public static readonly DependencyProperty RowHeaderWidthProperty = Register(nameof(RowHeaderWidth), double.NaN);
        public static readonly DependencyProperty RowHeightProperty = Register(nameof(RowHeight), double.NaN);
        public static readonly DependencyProperty RowStyleProperty = Register<Style?>(nameof(RowStyle), null);
        public static readonly DependencyProperty SelectedIndexProperty = Register(nameof(SelectedIndex), -1);
        public static readonly DependencyProperty SelectedItemProperty = Register<object?>(nameof(SelectedItem), null);
        public static readonly DependencyProperty SelectionModeProperty = Register(nameof(SelectionMode), DataGridSelectionMode.Extended);
        public static readonly DependencyProperty VerticalGridLinesBrushProperty = Register<Brush?>(nameof(VerticalGridLinesBrush), null);
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = Register(nameof(VerticalScrollBarVisibility), ScrollBarVisibility.Auto);

        public Brush? AlternatingRowBackground { get => (Brush?)GetValue(AlternatingRowBackgroundProperty); set => SetValue(AlternatingRowBackgroundProperty, value); }
        public Brush? AlternatingRowForeground { get => (Brush?)GetValue(AlternatingRowForegroundProperty); set => SetValue(AlternatingRowForegroundProperty, value); }
        public bool AreRowDetailsFrozen { get => (bool)GetValue(AreRowDetailsFrozenProperty); set => SetValue(AreRowDetailsFrozenProperty, value); }
        public bool AreRowGroupHeadersFrozen { get => (bool)GetValue(AreRowGroupHeadersFrozenProperty); set => SetValue(AreRowGroupHeadersFrozenProperty, value); }
        public bool AutoGenerateColumns { get => (bool)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }
        public bool CanUserReorderColumns { get => (bool)GetValue(CanUserReorderColumnsProperty); set => SetValue(CanUserReorderColumnsProperty, value); }
        public bool CanUserResizeColumns { get => (bool)GetValue(CanUserResizeColumnsProperty); set => SetValue(CanUserResizeColumnsProperty, value); }
        public bool CanUserSortColumns { get => (bool)GetValue(CanUserSortColumnsProperty); set => SetValue(CanUserSortColumnsProperty, value); }
        public Style? CellStyle { get => (Style?)GetValue(CellStyleProperty); set => SetValue(CellStyleProperty, value); }
        public DataGridClipboardCopyMode ClipboardCopyMode { get => (DataGridClipboardCopyMode)GetValue(ClipboardCopyModeProperty); set => SetValue(ClipboardCopyModeProperty, value); }
        public double ColumnHeaderHeight { get => (double)GetValue(ColumnHeaderHeightProperty); set => SetValue(ColumnHeaderHeightProperty, value); }
        public Style? ColumnHeaderStyle { get => (Style?)GetValue(ColumnHeaderStyleProperty); set => SetValue(ColumnHeaderStyleProperty, value); }
        public DataGridLength ColumnWidth { get => (DataGridLength)GetValue(ColumnWidthProperty); set => SetValue(ColumnWidthProperty, value); }
        public DataGridColumn? CurrentColumn { get => (DataGridColumn?)GetValue(CurrentColumnProperty); set => SetValue(CurrentColumnProperty, value); }
        public double DataFetchSize { get => (double)GetValue(DataFetchSizeProperty); set => SetValue(DataFetchSizeProperty, value); }
        public Style? DragIndicatorStyle { get => (Style?)GetValue(DragIndicatorStyleProperty); set => SetValue(DragIndicatorStyleProperty, value); }
        public Style? DropLocationIndicatorStyle { get => (Style?)GetValue(DropLocationIndicatorStyleProperty); set => SetValue(DropLocationIndicatorStyleProperty, value); }
        public int FrozenColumnCount { get => (int)GetValue(FrozenColumnCountProperty); set => SetValue(FrozenColumnCountProperty, value); }
        public DataGridGridLinesVisibility GridLinesVisibility { get => (DataGridGridLinesVisibility)GetValue(GridLinesVisibilityProperty); set => SetValue(GridLinesVisibilityProperty, value); }
        public DataGridHeadersVisibility HeadersVisibility { get => (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty); set => SetValue(HeadersVisibilityProperty, value); }
        public Brush? HorizontalGridLinesBrush { get => (Brush?)GetValue(HorizontalGridLinesBrushProperty); set => SetValue(HorizontalGridLinesBrushProperty, value); }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); set => SetValue(HorizontalScrollBarVisibilityProperty, value); }
        public double IncrementalLoadingThreshold { get => (double)GetValue(IncrementalLoadingThresholdProperty); set => SetValue(IncrementalLoadingThresholdProperty, value); }
        public IncrementalLoadingTrigger IncrementalLoadingTrigger { get => (IncrementalLoadingTrigger)GetValue(IncrementalLoadingTriggerProperty); set => SetValue(IncrementalLoadingTriggerProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public IEnumerable? ItemsSource { get => (IEnumerable?)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public double MaxColumnWidth { get => (double)GetValue(MaxColumnWidthProperty); set => SetValue(MaxColumnWidthProperty, value); }
        public double MinColumnWidth { get => (double)GetValue(MinColumnWidthProperty); set => SetValue(MinColumnWidthProperty, value); }
        public Brush? RowBackground { get => (Brush?)GetValue(RowBackgroundProperty); set => SetValue(RowBackgroundProperty, value); }
        public DataTemplate? RowDetailsTemplate { get => (DataTemplate?)GetValue(RowDetailsTemplateProperty); set => SetValue(RowDetailsTemplateProperty, value); }
        public DataGridRowDetailsVisibilityMode RowDetailsVisibilityMode { get => (DataGridRowDetailsVisibilityMode)GetValue(RowDetailsVisibilityModeProperty); set => SetValue(RowDetailsVisibilityModeProperty, value); }
        public Brush? RowForeground { get => (Brush?)GetValue(RowForegroundProperty); set => SetValue(RowForegroundProperty, value); }
        public string? RowGroupHeaderPropertyNameAlternative { get => (string?)GetValue(RowGroupHeaderPropertyNameAlternativeProperty); set => SetValue(RowGroupHeaderPropertyNameAlternativeProperty, value); }
        public Style? RowHeaderStyle { get => (Style?)GetValue(RowHeaderStyleProperty); set => SetValue(RowHeaderStyleProperty, value); }
        public double RowHeaderWidth { get => (double)GetValue(RowHeaderWidthProperty); set => SetValue(RowHeaderWidthProperty, value); }
        public double RowHeight { get => (double)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
        public Style? RowStyle { get => (Style?)GetValue(RowStyleProperty); set => SetValue(RowStyleProperty, value); }
        /// <summary>
        /// SelectedIndex and SelectedItem are stored separately here. Neither is kept in step with
        /// the other or with SelectedItems. In the toolkit grid, setting one selects the matching
        /// row and updates the rest.
        /// </summary>
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object? SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public DataGridSelectionMode SelectionMode { get => (DataGridSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public Brush? VerticalGridLinesBrush { get => (Brush?)GetValue(VerticalGridLinesBrushProperty); set => SetValue(VerticalGridLinesBrushProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }

        /// <summary>
        /// Each property is registered with its default only and no change callback, so a value
        /// that is set is just stored. The toolkit grid reacts to such changes, for example by
        /// building new rows when ItemsSource is set.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T defaultValue) =>
            DependencyProperty.Register(name, typeof(T), typeof(DataGrid), new PropertyMetadata(defaultValue));
    }

    public enum DataGridClipboardCopyMode { None, ExcludeHeader, IncludeHeader }

    public enum DataGridGridLinesVisibility { None, Horizontal, Vertical, All }

    public enum DataGridHeadersVisibility { None, Column, Row, All }

    public enum DataGridRowDetailsVisibilityMode { Collapsed, Visible, VisibleWhenSelected }

    public enum DataGridSelectionMode { Extended, Single }

    public enum DataGridSortDirection { Ascending, Descending }

    public enum DataGridLengthUnitType { Auto, Pixel, SizeToCells, SizeToHeader, Star }

    /// <summary>A column width: a pixel count, a share of the rest (*) or a sizing rule.</summary>
    public readonly struct DataGridLength
    {
        /// <summary>
        /// Only the value and the unit are kept. The toolkit's struct also offers checks such as
        /// IsAuto and IsStar, plus desired and display widths.
        /// </summary>
        public DataGridLength(double value, DataGridLengthUnitType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; }

        public DataGridLengthUnitType UnitType { get; }

        /// <summary>Reads the XAML form: "Auto", "SizeToCells", "SizeToHeader", "*", "2*" or pixels.</summary>
        public static DataGridLength ConvertFromString(string value)
        {
            string text = value.Trim();
            if (text.EndsWith("*", StringComparison.Ordinal))
                return new DataGridLength(text.Length == 1 ? 1 : double.Parse(text[..^1], CultureInfo.InvariantCulture), DataGridLengthUnitType.Star);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double pixels))
                return new DataGridLength(pixels, DataGridLengthUnitType.Pixel);
            return new DataGridLength(1, Enum.Parse<DataGridLengthUnitType>(text, true));
        }
    }

    public class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow row) => Row = row;

        public DataGridRow Row { get; }
    }

    public class DataGridColumnEventArgs : HandledEventArgs
    {
        public DataGridColumnEventArgs(DataGridColumn column) => Column = column;

        public DataGridColumn Column { get; }
    }

    public class DataGridAutoGeneratingColumnEventArgs : CancelEventArgs
    {
        public DataGridAutoGeneratingColumnEventArgs(string propertyName, DataGridColumn column)
        {
            PropertyName = propertyName;
            Column = column;
        }

        public string PropertyName { get; }

        public DataGridColumn Column { get; set; }
    }
}
