/*
 * A user control wraps a toolkit DataGrid and adds declarative column shorthand, two-way selection
 * through a Selected property, natural-order string sorting and optional sizing of the grid's
 * height to its content. Entries in Columns are turned into grid columns when the control loads
 * and again whenever the collection changes, and each header is wrapped in a
 * TableColumnHeaderModel whose sort glyph the sorting handler updates. Selection moves between the
 * grid and Selected through two handlers guarded by _syncingSelection, so a write in one direction
 * does not echo back. Item changes, row loading and size changes each queue a low-priority resize
 * that sets the grid's Height from the measured header and rows, or from an estimate based on the
 * item count.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls
{
    [ContentProperty(Name = nameof(Columns))]
    public sealed partial class TableControl : UserControl
    {
        /// <summary>
        /// Set once Loaded has fired. Before that, column rebuilds and grid source assignment are
        /// held back because the Loaded handler applies them all in one pass. Nothing resets it, so
        /// after the first load every change is applied at once.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Reentrancy guard raised while this control itself writes the grid's SelectedItem or the
        /// Selected property. The Selected callback and the grid's SelectionChanged handler return
        /// early while it is set, which stops each write from setting off the other direction
        /// again.
        /// </summary>
        private bool _syncingSelection;
        /// <summary>
        /// Single brush shared by every selected row. ApplySelectionVisuals changes its Color in
        /// place, so rows already painted with it pick up a new accent or turn transparent without
        /// being revisited. It starts fully transparent.
        /// </summary>
        private readonly SolidColorBrush _selectedRowBackgroundBrush = new(Windows.UI.Color.FromArgb(0, 0, 0, 0));
        /// <summary>
        /// Maps each grid column built by ApplyColumnsToGrid to the header model placed in its
        /// Header, so UpdateSortGlyphs can reach the model without reading Header back. It is
        /// cleared and refilled on every rebuild.
        /// </summary>
        private readonly Dictionary<DataGridColumn, TableColumnHeaderModel> _columnHeaders = new();
        /// <summary>
        /// Property names claimed by explicit columns, compared case-insensitively.
        /// OnAutoGeneratingColumn therefore cancels an auto column for "name" when an explicit
        /// column already covers "Name".
        /// </summary>
        private readonly HashSet<string> _explicitPropertyNames = new(StringComparer.OrdinalIgnoreCase);

        public TableControl()
        {
            InitializeComponent();

            // The Loaded handler replays every setting in a fixed order. Columns come first so
            // _explicitPropertyNames is filled before items arrive and auto-generation can consult
            // it. The items follow, then the selection colors and the CanSelect clearing rule,
            // then the Selected value pushed into the grid, and last a resize once all of that is
            // in place. Each step rebuilds from current state rather than adding to it, so a
            // repeated Loaded does not duplicate columns.
            Loaded += (_, __) =>
            {
                _isLoaded = true;
                ApplyColumnsToGrid();
                ApplyItemsSource(ItemsSource);
                ApplySelectionState();
                SyncSelectedToGrid();
                QueueResize();
            };

            // LoadingRow runs as each row is prepared for an item, so the selection background is
            // decided per row there. Row unloading and grid size changes only queue a resize.
            PART_DataGrid.LoadingRow += PART_DataGrid_LoadingRow;
            PART_DataGrid.UnloadingRow += (_, __) => QueueResize();
            PART_DataGrid.SizeChanged += (_, __) => QueueResize();
            PART_DataGrid.SelectionChanged += PART_DataGrid_SelectionChanged;

            // Edits to Columns are ignored until Loaded. After that, every add, remove or replace
            // rebuilds all grid columns.
            Columns.CollectionChanged += Columns_CollectionChanged;
        }

        // ----------------------------
        // Header toggle (REAL grid visibility)
        // ----------------------------
        public static readonly DependencyProperty ShowHeadersProperty =
            DependencyProperty.Register(nameof(ShowHeaders), typeof(bool), typeof(TableControl),
                new PropertyMetadata(true, (s, _) =>
                {
                    // Only column headers are toggled; the grid's row headers stay hidden in both
                    // states.
                    var t = (TableControl)s;
                    t.PART_DataGrid.HeadersVisibility = t.ShowHeaders
                        ? DataGridHeadersVisibility.Column
                        : DataGridHeadersVisibility.None;
                }));

        public bool ShowHeaders
        {
            get => (bool)GetValue(ShowHeadersProperty);
            set => SetValue(ShowHeadersProperty, value);
        }

        // ----------------------------
        // Border + Selection
        // ----------------------------
        public static readonly DependencyProperty ShowBorderProperty =
            DependencyProperty.Register(nameof(ShowBorder), typeof(bool), typeof(TableControl),
                new PropertyMetadata(true, (s, _) =>
                {
                    var t = (TableControl)s;
                    // Applies a uniform thickness of 1 or 0 to the wrapping border element, not to
                    // the grid itself.
                    t.PART_DataGrid_Border.BorderThickness = new Thickness(t.ShowBorder ? 1 : 0);
                }));

        public bool ShowBorder
        {
            get => (bool)GetValue(ShowBorderProperty);
            set => SetValue(ShowBorderProperty, value);
        }

        /// <summary>
        /// Defaults to false, so a new table shows no selection colors and keeps nothing selected
        /// until this is enabled.
        /// </summary>
        public static readonly DependencyProperty CanSelectProperty =
            DependencyProperty.Register(nameof(CanSelect), typeof(bool), typeof(TableControl),
                new PropertyMetadata(false, (d, _) =>
                {
                    var t = (TableControl)d;
                    // Turning selection off clears both the grid selection and Selected. Turning
                    // it on re-applies the accent colors and pushes the current Selected value
                    // into the grid.
                    t.ApplySelectionState();
                    t.SyncSelectedToGrid();
                }));

        public bool CanSelect
        {
            get => (bool)GetValue(CanSelectProperty);
            set => SetValue(CanSelectProperty, value);
        }

        // ----------------------------
        // Selection binding
        // ----------------------------
        public static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register(nameof(Selected), typeof(object), typeof(TableControl),
                new PropertyMetadata(null, (d, e) =>
                {
                    var t = (TableControl)d;
                    // Writes made by this control during a sync are skipped here, so only outside
                    // changes, such as one from a binding, reach the grid.
                    if (t._syncingSelection) return;

                    // The incoming value is passed directly. When CanSelect is false it is
                    // replaced by null, and Selected is written back to null.
                    t.SyncSelectedToGrid(e.NewValue);
                }));

        public object Selected
        {
            get => GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        // ✅ For binding {Binding SelectionChangedCommand ...}
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.Register(nameof(SelectionChangedCommand), typeof(ICommand), typeof(TableControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Executed after each grid selection change not caused by this control, with the newly
        /// selected item and only while CanSelect is true; see PART_DataGrid_SelectionChanged.
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get => (ICommand)GetValue(SelectionChangedCommandProperty);
            set => SetValue(SelectionChangedCommandProperty, value);
        }

        // ----------------------------
        // Columns / ItemsSource
        // ----------------------------
        public ObservableCollection<object> Columns { get; } = [];

        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_isLoaded) return;
            ApplyColumnsToGrid();
        }

        /// <summary>
        /// Rebuilds the grid's columns from scratch. Each Columns entry is turned into a
        /// DataGridColumn, given a PropertyName when one can be inferred, recorded in
        /// _explicitPropertyNames, optionally given a humanized header, styled, wrapped with a
        /// header model and added. Entries that cannot become a column are dropped silently. Sort
        /// glyphs are refreshed at the end because the header models are new and start hidden.
        /// </summary>
        private void ApplyColumnsToGrid()
        {
            PART_DataGrid.Columns.Clear();
            _explicitPropertyNames.Clear();
            _columnHeaders.Clear();

            foreach (var c in Columns)
            {
                if (TryMaterializeColumn(c, out var gridColumn, out var inferredProperty))
                {
                    // An inferred name is attached only when the column has no PropertyName of its
                    // own, so an authored attached value always wins over a binding path.
                    if (!string.IsNullOrWhiteSpace(inferredProperty) && string.IsNullOrWhiteSpace(GetPropertyName(gridColumn)))
                    {
                        SetPropertyName(gridColumn, inferredProperty);
                    }

                    // The key is the attached PropertyName after inference. It drives both
                    // auto-column suppression and sorting.
                    var key = GetPropertyName(gridColumn);
                    if (!string.IsNullOrWhiteSpace(key))
                    {
                        _explicitPropertyNames.Add(key!);
                    }

                    // Only columns without an authored header get a generated one; for example, a
                    // column keyed "OrderDate" is titled "Order Date".
                    if (key != null && gridColumn.Header == null && HumanizeHeaders)
                    {
                        gridColumn.Header = Humanize(key);
                    }

                    ApplyDefaultTextColumnStyle(gridColumn);
                    // Wrapping happens after humanizing, so the header model captures the final
                    // header text.
                    ApplyColumnHeaderVisual(gridColumn);

                    PART_DataGrid.Columns.Add(gridColumn);
                }
            }

            UpdateSortGlyphs();
        }

        private void ApplyColumnHeaderVisual(DataGridColumn column)
        {
            // The first header a column ever had is stored on the column as an attached value, and
            // ReadLocalValue returns UnsetValue until then. On a later rebuild the column's Header
            // already holds a TableColumnHeaderModel. Reading the stored original keeps the new
            // model from wrapping the old one and showing that model's type name as text.
            var originalHeader = GetOriginalHeader(column);
            if (ReferenceEquals(originalHeader, DependencyProperty.UnsetValue))
            {
                originalHeader = column.Header;
                SetOriginalHeader(column, originalHeader);
            }

            // Headers become plain text. The model stores Header.ToString(), so a non-string
            // header such as a UI element appears as its ToString text, and a null header becomes
            // empty.
            var headerModel = new TableColumnHeaderModel(originalHeader);
            column.Header = headerModel;
            _columnHeaders[column] = headerModel;
        }

        /// <summary>
        /// Fills in the shared CellTextBlockStyle from this control's resources, but only on text
        /// columns whose display or editing style was left unset; authored styles are kept. A
        /// missing resource, or one that is not a Style, leaves the column untouched.
        /// </summary>
        private void ApplyDefaultTextColumnStyle(DataGridColumn column)
        {
            if (column is not DataGridTextColumn textColumn)
            {
                return;
            }

            if (!Resources.TryGetValue("CellTextBlockStyle", out var styleResource) ||
                styleResource is not Style cellTextBlockStyle)
            {
                return;
            }

            if (textColumn.ElementStyle == null)
            {
                textColumn.ElementStyle = cellTextBlockStyle;
            }

            if (textColumn.EditingElementStyle == null)
            {
                textColumn.EditingElementStyle = cellTextBlockStyle;
            }
        }

        /// <summary>
        /// Accepts either a ready DataGridColumn, which is taken as is with its path inferred from
        /// its binding, or a TableColumn shorthand that is converted into a new column. The boolean
        /// tells ApplyColumnsToGrid whether there is anything to add.
        /// </summary>
        private bool TryMaterializeColumn(object definition, out DataGridColumn? column, out string? inferredProperty)
        {
            column = null;
            inferredProperty = null;

            if (definition is DataGridColumn typed)
            {
                column = typed;
                inferredProperty = ResolveColumnPath(typed);
                return true;
            }

            if (definition is TableColumn shorthandColumn)
            {
                return TryCreateColumnFromShorthand(shorthandColumn, out column, out inferredProperty);
            }

            // Unknown user-authored column node type, ignore it.
            return false;
        }

        /// <summary>
        /// Tries the shorthand shapes in a fixed order and returns on the first that fits: Binding
        /// content, CellTemplate, DataTemplate content, a TextBlock, string content, then
        /// PropertyName alone. inferredProperty starts as PropertyName, so an explicit PropertyName
        /// is kept even when the result is a template or literal column. This keeps such columns
        /// sortable by that property.
        /// </summary>
        private bool TryCreateColumnFromShorthand(TableColumn shorthandColumn, out DataGridColumn? column, out string? inferredProperty)
        {
            column = null;
            inferredProperty = shorthandColumn.PropertyName;

            // Preferred authoring shape:
            // <Components:TableColumn Header="Name" PropertyName="Name" />
            // or <Components:TableColumn Header="Name"><Binding Path="Name"/></Components:TableColumn>
            if (shorthandColumn.Content is Binding authoredBinding)
            {
                var cloned = CloneBinding(authoredBinding);
                // ??= keeps PropertyName when both are given. Otherwise the binding's path becomes
                // the sort and suppression key.
                inferredProperty ??= cloned.Path?.Path;

                column = new DataGridTextColumn
                {
                    Header = shorthandColumn.Header,
                    Binding = cloned
                };
                return true;
            }

            // Template-first shorthand path.
            if (shorthandColumn.CellTemplate != null)
            {
                // CellTemplate is checked before Content, so any DataTemplate, element or string
                // content is ignored when both are set.
                column = new DataGridTemplateColumn
                {
                    Header = shorthandColumn.Header,
                    CellTemplate = shorthandColumn.CellTemplate
                };
                return true;
            }

            // <Components:TableColumn Header="X">
            //   <DataTemplate>...</DataTemplate>
            // </Components:TableColumn>
            if (shorthandColumn.Content is DataTemplate inlineTemplate)
            {
                column = new DataGridTemplateColumn
                {
                    Header = shorthandColumn.Header,
                    CellTemplate = inlineTemplate
                };
                return true;
            }

            // <Components:TableColumn Header="Name">
            //   <TextBlock Text="{Binding Name}" />
            // </Components:TableColumn>
            // A bound TextBlock becomes a DataGridTextColumn with the cloned Text binding;
            // a literal TextBlock becomes a template column showing that text.
            if (shorthandColumn.Content is FrameworkElement authoredElement)
            {
                if (authoredElement is TextBlock textBlock)
                {
                    // Reads the binding that is attached to the authored TextBlock's Text.
                    // GetBindingExpression gives null for literal or unset Text, which sends the
                    // code to the literal branch below.
                    var textBinding = textBlock.GetBindingExpression(TextBlock.TextProperty)?.ParentBinding;
                    if (textBinding != null)
                    {
                        var cloned = CloneBinding(textBinding);
                        column = new DataGridTextColumn
                        {
                            Header = shorthandColumn.Header,
                            Binding = cloned
                        };
                        inferredProperty ??= cloned.Path?.Path;
                        return true;
                    }

                    // The literal text is turned into a template because a single UI element can
                    // have only one parent and cannot appear in every row. If the template fails
                    // to load, control falls through to later checks that do not match a
                    // TextBlock, and the entry is dropped.
                    var literalTextTemplate = CreateTextBlockTemplate(textBlock.Text);
                    if (literalTextTemplate != null)
                    {
                        column = new DataGridTemplateColumn
                        {
                            Header = shorthandColumn.Header,
                            CellTemplate = literalTextTemplate
                        };
                        return true;
                    }
                }
            }

            // <Components:TableColumn Header="Name">Name</Components:TableColumn>
            // If no PropertyName is set and the content looks like a binding path, bind to it.
            // Otherwise, create a literal text column with a shared template.
            if (shorthandColumn.Content is string contentString)
            {
                // For example, content "Customer.Name" with no PropertyName binds to that path.
                // Content "Not set" fails the path pattern because of the space and becomes fixed
                // text in every row. When PropertyName is set, any string content is treated as
                // literal text.
                if (inferredProperty == null && LooksLikeBindingPath(contentString))
                {
                    inferredProperty = contentString;
                    column = new DataGridTextColumn
                    {
                        Header = shorthandColumn.Header,
                        Binding = new Binding
                        {
                            Path = new PropertyPath(contentString)
                        }
                    };
                    return true;
                }

                // If this template fails to load, the property-only branch below is skipped as
                // well, because Content is not null, so the entry is dropped.
                var literalTextTemplate = CreateLiteralTextTemplate(contentString);
                if (literalTextTemplate != null)
                {
                    column = new DataGridTemplateColumn
                    {
                        Header = shorthandColumn.Header,
                        CellTemplate = literalTextTemplate
                    };
                    return true;
                }
            }

            // Property-only shorthand when no content was supplied.
            if (!string.IsNullOrWhiteSpace(inferredProperty) && shorthandColumn.Content == null)
            {
                // Reached only when Content is null and PropertyName is not blank. Content that
                // matched none of the earlier shapes, such as an element other than a TextBlock,
                // returns false below instead.
                column = new DataGridTextColumn
                {
                    Header = shorthandColumn.Header,
                    Binding = new Binding
                    {
                        Path = new PropertyPath(inferredProperty)
                    }
                };
                return true;
            }

            return false;
        }

        private static bool LooksLikeBindingPath(string value)
        {
            // Blank strings are rejected before the regex runs. The pattern accepts dotted
            // identifiers like "Address.City" and rejects spaces, indexers and punctuation.
            return !string.IsNullOrWhiteSpace(value) && BindingPathRegex.IsMatch(value);
        }

        private static DataTemplate? CreateLiteralTextTemplate(string? text)
        {
            return CreateTextBlockTemplate(text);
        }

        /// <summary>
        /// Builds a new Binding carrying the authored path, mode, converter settings, update
        /// trigger and fallback values, so the grid column gets its own instance instead of the one
        /// already used by the authored element. The path is rebuilt as a new PropertyPath from its
        /// string.
        /// </summary>
        private static Binding CloneBinding(Binding source)
        {
            var clone = new Binding
            {
                Path = source.Path == null ? null : new PropertyPath(source.Path.Path),
                Mode = source.Mode,
                Converter = source.Converter,
                ConverterParameter = source.ConverterParameter,
                ConverterLanguage = source.ConverterLanguage,
                UpdateSourceTrigger = source.UpdateSourceTrigger,
                FallbackValue = source.FallbackValue,
                TargetNullValue = source.TargetNullValue
            };

            // Only one source kind is copied, checked in the order ElementName, RelativeSource,
            // Source. With none set, the clone binds to each cell's data context, which is the row
            // item.
            if (!string.IsNullOrWhiteSpace(source.ElementName))
            {
                clone.ElementName = source.ElementName;
            }
            else if (source.RelativeSource != null)
            {
                clone.RelativeSource = source.RelativeSource;
            }
            else if (source.Source != null)
            {
                clone.Source = source.Source;
            }

            return clone;
        }

        /// <summary>
        /// Creates the template by parsing XAML text. SecurityElement.Escape turns &amp;, &lt;,
        /// &gt;, quotes and apostrophes into entities so the text stays inside the Text attribute;
        /// for example, A&amp;B becomes A&amp;amp;B. Null text yields an empty TextBlock. Any parse
        /// failure returns null, and callers then fall through instead of adding a column.
        /// </summary>
        private static DataTemplate? CreateTextBlockTemplate(string? text)
        {
            try
            {
                var escaped = SecurityElement.Escape(text ?? string.Empty);
                var xaml = $@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
    <TextBlock Padding=""16,12"" Text=""{escaped}"" TextTrimming=""None"" TextWrapping=""Wrap"" VerticalAlignment=""Center""/>
</DataTemplate>";

                return XamlReader.Load(xaml) as DataTemplate;
            }
            catch
            {
                return null;
            }
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(TableControl),
                new PropertyMetadata(null, OnItemsSourceChanged));

        /// <summary>
        /// Moves the collection-change subscription from the old source to the new one even before
        /// the control has loaded; changes in a source that does not notify are never seen.
        /// Assigning the grid's source and resizing wait for load, because the Loaded handler
        /// applies ItemsSource itself.
        /// </summary>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var table = (TableControl)d;

            if (e.OldValue is INotifyCollectionChanged oldCc) oldCc.CollectionChanged -= table.Items_CollectionChanged;
            if (e.NewValue is INotifyCollectionChanged newCc) newCc.CollectionChanged += table.Items_CollectionChanged;

            if (table._isLoaded)
            {
                table.ApplyItemsSource(e.NewValue as IEnumerable);
                if (table.SizeToContent)
                {
                    // Clear the local Height set by the previous content's
                    // ResizeToContent before the new items load, so the grid
                    // is measured again for the new content.
                    table.PART_DataGrid.ClearValue(FrameworkElement.HeightProperty);
                }
                table.QueueResize();
            }
        }

        private void ApplyItemsSource(IEnumerable? src)
        {
            // Selected is pushed into the grid right after every source change, so a Selected
            // value that is also among the new items is shown as selected again.
            PART_DataGrid.ItemsSource = src;
            SyncSelectedToGrid();
        }

        private void Items_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // A sorted snapshot shown in place of a read-only source is replaced by the live
            // source, so its changes appear and later sorts start from current items.
            if (_isLoaded && !ReferenceEquals(PART_DataGrid.ItemsSource, ItemsSource))
            {
                // Clearing every SortDirection and glyph matches the live source now shown, which
                // is in its own order rather than sorted.
                foreach (var col in PART_DataGrid.Columns) col.SortDirection = null;
                UpdateSortGlyphs();
                ApplyItemsSource(ItemsSource);
            }

            if (SizeToContent)
            {
                // Clear the local Height so the grid is measured again for the changed items.
                PART_DataGrid.ClearValue(FrameworkElement.HeightProperty);
            }
            QueueResize();
        }

        private void ApplySelectionState()
        {
            // Applies the selection colors for the current CanSelect value. When selection is off,
            // it also clears the grid's selection and Selected under the sync guard, so neither
            // handler reacts to the clearing.
            ApplySelectionVisuals();

            if (!CanSelect)
            {
                _syncingSelection = true;
                try
                {
                    PART_DataGrid.SelectedItem = null;
                    SetValue(SelectedProperty, null);
                }
                finally { _syncingSelection = false; }
            }
        }

        /// <summary>
        /// Selection colors live in two places: the grid's theme resources for the selected-row
        /// states, and _selectedRowBackgroundBrush, which this control sets directly on selected
        /// rows. Both are made transparent when selection is off and set from the highlight accent
        /// when it is on.
        /// </summary>
        private void ApplySelectionVisuals()
        {
            var transparent = Windows.UI.Color.FromArgb(0, 0, 0, 0);

            if (!CanSelect)
            {
                SetGridBrushColor("DataGridRowSelectedBackgroundColor", transparent);
                SetGridBrushColor("DataGridRowSelectedHoveredBackgroundColor", transparent);
                SetGridBrushColor("DataGridRowSelectedUnfocusedBackgroundColor", transparent);
                SetGridBrushColor("DataGridRowSelectedHoveredUnfocusedBackgroundColor", transparent);
                _selectedRowBackgroundBrush.Color = transparent;
                ApplySelectionVisualsToVisibleRows();
                return;
            }

            // An alpha of 42 out of 255 keeps about 16% of the accent; for example, an accent with
            // RGB 10,20,30 becomes ARGB 42,10,20,30.
            var selectedRowColor = WithAlpha(TryGetHighlightAccentColor(), 42);
            SetGridBrushColor("DataGridRowSelectedBackgroundColor", selectedRowColor);
            SetGridBrushColor("DataGridRowSelectedHoveredBackgroundColor", selectedRowColor);
            SetGridBrushColor("DataGridRowSelectedUnfocusedBackgroundColor", selectedRowColor);
            SetGridBrushColor("DataGridRowSelectedHoveredUnfocusedBackgroundColor", selectedRowColor);
            _selectedRowBackgroundBrush.Color = selectedRowColor;
            ApplySelectionVisualsToVisibleRows();
        }

        private static Windows.UI.Color WithAlpha(Windows.UI.Color color, byte alpha)
        {
            return Windows.UI.Color.FromArgb(alpha, color.R, color.G, color.B);
        }

        /// <summary>
        /// Looks up the application's accent brush first, then an accent Color resource. It returns
        /// a fixed color when neither exists or Application.Current is null.
        /// </summary>
        private static Windows.UI.Color TryGetAccentColor()
        {
            if (Microsoft.UI.Xaml.Application.Current?.Resources?.TryGetValue("SystemControlBackgroundAccentBrush", out var accentBrushRes) == true &&
                accentBrushRes is SolidColorBrush accentBrush)
            {
                return accentBrush.Color;
            }

            if (Microsoft.UI.Xaml.Application.Current?.Resources?.TryGetValue("SystemAccentColor", out var accentRes) == true &&
                accentRes is Windows.UI.Color accentColor)
            {
                return accentColor;
            }

            return Windows.UI.Color.FromArgb(255, 0, 120, 212);
        }

        /// <summary>
        /// Prefers the highlight accent brush and otherwise falls back to TryGetAccentColor's
        /// lookup chain.
        /// </summary>
        private static Windows.UI.Color TryGetHighlightAccentColor()
        {
            if (Microsoft.UI.Xaml.Application.Current?.Resources?.TryGetValue("SystemControlHighlightAccentBrush", out var highlightBrushRes) == true &&
                highlightBrushRes is SolidColorBrush highlightBrush)
            {
                return highlightBrush.Color;
            }

            return TryGetAccentColor();
        }

        private void SetGridBrushColor(string key, Windows.UI.Color color)
        {
            // Guard: check the key exists before indexing and update the existing
            // value in place when it is a color or a brush.
            if (PART_DataGrid.Resources.TryGetValue(key, out var existing))
            {
                if (existing is Windows.UI.Color)
                {
                    PART_DataGrid.Resources[key] = color;
                    return;
                }
                if (existing is SolidColorBrush brush)
                {
                    // Changing the Color of the existing brush updates every element already
                    // painted with that brush instance.
                    brush.Color = color;
                    return;
                }
            }
            // Key missing or wrong type — set fresh so the value persists regardless.
            PART_DataGrid.Resources[key] = color;
        }

        private void PART_DataGrid_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            // The row's background is set to match the current selection as it is prepared, and
            // the resize accounts for the added row.
            ApplySelectionVisual(e.Row);
            QueueResize();
        }

        /// <summary>
        /// Walks the grid's whole visual tree and recolors each DataGridRow found, so it touches
        /// only rows that currently exist as elements. Rows created later are handled by
        /// LoadingRow.
        /// </summary>
        private void ApplySelectionVisualsToVisibleRows()
        {
            foreach (var row in FindVisualDescendants<DataGridRow>(PART_DataGrid))
            {
                ApplySelectionVisual(row);
            }
        }

        /// <summary>
        /// Sets the shared brush as the row's local Background when selection is on and the row's
        /// item is the grid's selected item, matched by reference or Equals. Otherwise it removes
        /// the local value so the row returns to its styled background.
        /// </summary>
        private void ApplySelectionVisual(DataGridRow? row)
        {
            if (row == null) return;

            var selectedItem = PART_DataGrid.SelectedItem;
            if (CanSelect && selectedItem != null && (ReferenceEquals(row.DataContext, selectedItem) || Equals(row.DataContext, selectedItem)))
            {
                row.Background = _selectedRowBackgroundBrush;
            }
            else
            {
                row.ClearValue(Control.BackgroundProperty);
            }
        }

        private void SyncSelectedToGrid()
        {
            SyncSelectedToGrid(Selected);
        }

        /// <summary>
        /// Pushes a Selected value into the grid. With CanSelect false the target is null, so this
        /// also clears both sides. When the grid already holds that same reference, nothing is
        /// written and only row colors are refreshed.
        /// </summary>
        private void SyncSelectedToGrid(object? selectedValue)
        {
            var item = CanSelect ? selectedValue : null;

            if (PART_DataGrid.SelectedItem == item)
            {
                ApplySelectionVisualsToVisibleRows();
                return;
            }

            _syncingSelection = true;
            try
            {
                PART_DataGrid.SelectedItem = item;

                // keep the bound value in sync with the grid
                if (!ReferenceEquals(Selected, item))
                    SetValue(SelectedProperty, item);
            }
            finally { _syncingSelection = false; }
            // Row colors are refreshed after the guard is released, so they reflect the grid's
            // final SelectedItem.
            ApplySelectionVisualsToVisibleRows();
        }

        /// <summary>
        /// Handles selection changes that come from the grid. With CanSelect true, the grid's item
        /// is copied into Selected. With CanSelect false, the grid is reset to null, so a click
        /// selects nothing. Both writes happen under the guard, which keeps the Selected callback
        /// from calling SyncSelectedToGrid again.
        /// </summary>
        private void PART_DataGrid_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            if (_syncingSelection) return;

            var selected = CanSelect ? PART_DataGrid.SelectedItem : null;

            _syncingSelection = true;
            try
            {
                PART_DataGrid.SelectedItem = selected;
                SetValue(SelectedProperty, selected);
            }
            finally { _syncingSelection = false; }
            ApplySelectionVisualsToVisibleRows();

            // ✅ Execute DataGrid command with the new selection
            var cmd = SelectionChangedCommand;
            // The command is skipped when selection is off or no command is bound. A change to no
            // selection still executes it, with null.
            if (cmd == null || !CanSelect) return;

            // Defer to next tick to avoid re-entrancy with CanExecute/refresh
            DispatcherQueue.TryEnqueue(() =>
            {
                // selected was captured before enqueueing, so the command gets the item from this
                // change even if the selection moves again before the callback runs. CanExecute is
                // checked at that later time.
                if (cmd.CanExecute(selected))
                    cmd.Execute(selected);
            });
        }

        public static readonly DependencyProperty HumanizeHeadersProperty =
            DependencyProperty.Register(nameof(HumanizeHeaders), typeof(bool), typeof(TableControl),
                new PropertyMetadata(true));

        public bool HumanizeHeaders
        {
            get => (bool)GetValue(HumanizeHeadersProperty);
            set => SetValue(HumanizeHeadersProperty, value);
        }

        /// <summary>
        /// Suppresses auto columns already covered by explicit columns and humanizes the remaining
        /// headers when enabled. It always overwrites the text style on auto text columns, unlike
        /// ApplyDefaultTextColumnStyle, which keeps authored styles. Auto columns never enter
        /// _columnHeaders, so they show no sort glyph.
        /// </summary>
        private void OnAutoGeneratingColumn(object? sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Never auto-generate a column for a property that already has an
            // explicit column supplied through Columns.
            if (_explicitPropertyNames.Contains(e.PropertyName))
            {
                e.Cancel = true;
                return;
            }

            if (HumanizeHeaders)
                e.Column.Header = Humanize(e.PropertyName);

            if (e.Column is DataGridTextColumn textColumn &&
                Resources.TryGetValue("CellTextBlockStyle", out var styleResource) &&
                styleResource is Style cellTextBlockStyle)
            {
                textColumn.ElementStyle = cellTextBlockStyle;
                textColumn.EditingElementStyle = cellTextBlockStyle;
            }

            QueueResize();
        }

        // Splits names into words (Pascal/Camel + '_')
        private static readonly Regex Splitter = new(
            @"(?<!^)(?=[A-Z])|_+",
            RegexOptions.Compiled);

        /// <summary>
        /// For example, "unitPrice" splits before P into "unit Price", and "order_date" splits at
        /// the underscore into "order date". A run of underscores counts as one break, empty pieces
        /// are dropped so a leading underscore adds no space, and letters keep their case.
        /// </summary>
        private static string Humanize(string name)
            => string.Join(" ", Splitter.Split(name).Where(s => s.Length > 0));

        // ----------------------------
        // AttachedProperty that retains the external name (used for sorting)
        // ----------------------------
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached(
                "PropertyName",
                typeof(string),
                typeof(TableControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Private attached value holding a column's first Header, so rebuilding the columns can
        /// wrap the authored header again instead of the header model that replaced it.
        /// </summary>
        private static readonly DependencyProperty OriginalHeaderProperty =
            DependencyProperty.RegisterAttached(
                "OriginalHeader",
                typeof(object),
                typeof(TableControl),
                new PropertyMetadata(null));

        /// <summary>
        /// PropertyName is public, so XAML can set it on a DataGridColumn placed in Columns to name
        /// its sort and suppression key explicitly.
        /// </summary>
        public static string GetPropertyName(DependencyObject obj) => (string)obj.GetValue(PropertyNameProperty);
        public static void SetPropertyName(DependencyObject obj, string value) => obj.SetValue(PropertyNameProperty, value);

        /// <summary>
        /// Uses ReadLocalValue rather than GetValue, so an unset value comes back as UnsetValue
        /// instead of the registered default of null. That lets an authored null header be told
        /// apart from no stored header.
        /// </summary>
        private static object? GetOriginalHeader(DependencyObject obj) => obj.ReadLocalValue(OriginalHeaderProperty);
        private static void SetOriginalHeader(DependencyObject obj, object? value) => obj.SetValue(OriginalHeaderProperty, value);

        /// <summary>
        /// Header content for every explicit column. SortGlyph and SortGlyphOpacity raise
        /// PropertyChanged, so anything bound to them updates when UpdateSortGlyphs changes them.
        /// </summary>
        public sealed class TableColumnHeaderModel : INotifyPropertyChanged
        {
            private double _sortGlyphOpacity;
            /// <summary>
            /// Starts as the same glyph UpdateSortGlyphs uses for ascending, and hidden because the
            /// opacity starts at 0.
            /// </summary>
            private string _sortGlyph = "\uE70E";

            public TableColumnHeaderModel(object? content)
            {
                Content = content?.ToString() ?? string.Empty;
            }

            public string Content { get; }

            public string SortGlyph
            {
                get => _sortGlyph;
                set
                {
                    if (_sortGlyph == value) return;
                    _sortGlyph = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SortGlyph)));
                }
            }

            public double SortGlyphOpacity
            {
                get => _sortGlyphOpacity;
                set
                {
                    // Changes under 0.001 are treated as equal and raise no PropertyChanged.
                    // UpdateSortGlyphs only ever writes 0 or 1.
                    if (Math.Abs(_sortGlyphOpacity - value) < 0.001) return;
                    _sortGlyphOpacity = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SortGlyphOpacity)));
                }
            }

            public event PropertyChangedEventHandler? PropertyChanged;
        }
        /// <summary>
        /// Upper bound on the height set by ResizeToContent. The default of positive infinity means
        /// no cap, and the value has no effect while SizeToContent is false.
        /// </summary>
        public double MaxListHeight
        {
            get => (double)GetValue(MaxListHeightProperty);
            set => SetValue(MaxListHeightProperty, value);
        }

        /// <summary>
        /// Compares strings in natural order: runs of digits compare by numeric value, and other
        /// characters compare one at a time by the culture's rules. For example, "item9" sorts
        /// before "item10", whereas plain comparison puts "item10" first because '1' precedes '9'.
        /// </summary>
        private sealed class NaturalStringComparer : IComparer<string>
        {
            private readonly CompareInfo _ci;
            private readonly CompareOptions _opts;

            public NaturalStringComparer(CultureInfo? culture, bool ignoreCase)
            {
                _ci = (culture ?? CultureInfo.CurrentCulture).CompareInfo;
                _opts = ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None;
            }

            public int Compare(string? x, string? y)
            {
                // Null sorts after any string, so ascending order puts items with no key last.
                if (ReferenceEquals(x, y)) return 0;
                if (x is null) return 1;
                if (y is null) return -1;

                var a = x.AsSpan();
                var b = y.AsSpan();

                int i = 0, j = 0;

                while (i < a.Length && j < b.Length)
                {
                    char ca = a[i];
                    char cb = b[j];

                    bool da = char.IsDigit(ca);
                    bool db = char.IsDigit(cb);

                    // Digit runs are read whole from both strings. i and j advance past their
                    // runs, so the two positions can move by different amounts, as with "a007b"
                    // and "a7b".
                    if (da && db)
                    {
                        // Capture numeric tokens as spans (no allocations).
                        int startA = i; while (i < a.Length && char.IsDigit(a[i])) i++;
                        int startB = j; while (j < b.Length && char.IsDigit(b[j])) j++;

                        var numA = a.Slice(startA, i - startA);
                        var numB = b.Slice(startB, j - startB);

                        // Trim leading zeros for numeric comparison.
                        int z1 = 0; while (z1 < numA.Length && numA[z1] == '0') z1++;
                        int z2 = 0; while (z2 < numB.Length && numB[z2] == '0') z2++;

                        var na = numA[z1..];
                        var nb = numB[z2..];

                        // After leading zeros are trimmed, a longer run is the larger number. For
                        // example, 10 against 9 compares 2 digits with 1 and returns a positive
                        // result without reading the digits.
                        if (na.Length != nb.Length)
                            return na.Length.CompareTo(nb.Length);

                        // Same-length digits: compare char by char.
                        for (int k = 0; k < na.Length; k++)
                        {
                            // Digit characters differ by their code values, so the sign of the
                            // difference orders equal-length runs; for example, '3' - '5' is
                            // negative.
                            int ord = na[k] - nb[k];
                            if (ord != 0) return ord;
                        }

                        // If numerically equal, compare total digit length as tie-breaker (e.g. "009" vs "9")
                        int lenCmp = numA.Length.CompareTo(numB.Length);
                        if (lenCmp != 0) return lenCmp;

                        // continue skips the i++ and j++ below, because the digit loops have
                        // already advanced past both runs.
                        continue;
                    }

                    // Compare a single character using culture comparison (avoids per-char ToString()).
                    var cmp = _ci.Compare(x, i, 1, y, j, 1, _opts);
                    // Comparing with an offset and a length of 1 checks only the current character
                    // of each string; with ignoreCase, "a" and "A" are equal.
                    if (cmp != 0) return cmp;

                    i++; j++;
                }

                // Prefix shorter comes first
                return (a.Length - i).CompareTo(b.Length - j);
            }
        }

        /// <summary>
        /// Sorts the rows itself. It sets the clicked column's direction and clears the others,
        /// builds a string key per item from the column's path or the item's ToString, and orders
        /// the items with NaturalStringComparer ignoring case. It then writes the order back into
        /// the source or shows a sorted copy, and restores the previous selection when that item is
        /// still present.
        /// </summary>
        private void PART_DataGrid_Sorting(object? sender, DataGridColumnEventArgs e)
        {
            // Toggle sort direction for this column
            var newDir = e.Column.SortDirection == DataGridSortDirection.Ascending
                ? DataGridSortDirection.Descending
                : DataGridSortDirection.Ascending;

            // Clear sorting on other columns
            foreach (var col in PART_DataGrid.Columns)
            {
                if (!ReferenceEquals(col, e.Column))
                    col.SortDirection = null;
            }

            e.Column.SortDirection = newDir;
            UpdateSortGlyphs();

            // Resolve the bound property path (explicit property name first)
            var path = ResolveColumnPath(e.Column);
            // Template columns without a PropertyName, and columns with no binding path, give no
            // path, so rows are ordered by each item's own ToString text.
            bool sortByToString = string.IsNullOrWhiteSpace(path);

            // The grid's current source is used first, so after a sorted copy has replaced a
            // read-only source, the next click sorts that copy.
            var src = PART_DataGrid.ItemsSource ?? ItemsSource;
            if (src == null) return;

            var items = src.Cast<object>().ToList();
            // Empty sources stop here, after the direction and glyph have already been updated.
            if (items.Count == 0) return;

            // Keep selection if possible
            var previouslySelected = PART_DataGrid.SelectedItem;

            // Keys are strings in every case, so numbers and dates order by their text, with digit
            // runs compared numerically by the comparer. A null item or missing property gives a
            // null key, which sorts last ascending and first descending.
            Func<object?, string?> keySelector = sortByToString
                ? (o => o?.ToString())
                : (o =>
                {
                    var v = GetPathValue(o, path!);
                    if (v is string s)
                        return s;

                    return v?.ToString();
                });

            var comparer = new NaturalStringComparer(CultureInfo.CurrentCulture, ignoreCase: true);

            // OrderBy and OrderByDescending are stable, so items with equal keys keep their
            // current relative order.
            var sorted = newDir == DataGridSortDirection.Ascending
                ? items.OrderBy(keySelector, comparer).ToList()
                : items.OrderByDescending(keySelector, comparer).ToList();

            // IMPORTANT: don't replace ItemsSource with a new List unless you must
            // If ItemsSource is an observable collection or list implementation, mutate it in place.
            if (src is IList mutableList && src is INotifyCollectionChanged && !mutableList.IsReadOnly && !mutableList.IsFixedSize)
            {
                // Clearing and re-adding raises CollectionChanged on the source, which reaches
                // Items_CollectionChanged. Since the grid still shows that same source, only the
                // height reset and resize run there.
                mutableList.Clear();
                foreach (var o in sorted) mutableList.Add(o);
            }
            else
            {
                // Fallback: assign a new source (costs more for huge datasets)
                PART_DataGrid.ItemsSource = sorted;
            }

            // Contains uses Equals, so an equal but distinct instance also counts as present.
            // Setting SelectedItem here goes through PART_DataGrid_SelectionChanged like any other
            // change, so Selected follows it.
            if (previouslySelected != null && sorted.Contains(previouslySelected))
            {
                PART_DataGrid.SelectedItem = previouslySelected;
                // Keep the selected item visible
                try { PART_DataGrid.ScrollIntoView(previouslySelected, e.Column); }
                catch { }
            }
        }

        private void UpdateSortGlyphs()
        {
            foreach (var col in PART_DataGrid.Columns)
            {
                if (!_columnHeaders.TryGetValue(col, out var headerModel))
                {
                    continue;
                }

                if (col.SortDirection == null)
                {
                    headerModel.SortGlyphOpacity = 0;
                }
                else
                {
                    headerModel.SortGlyphOpacity = 1;
                    headerModel.SortGlyph = col.SortDirection == DataGridSortDirection.Ascending
                        ? "\uE70E" // Up Arrow
                        : "\uE70D"; // Down Arrow
                }
            }
        }

        /// <summary>
        /// Finds the path used for sorting and for PropertyName inference: the attached
        /// PropertyName first, then a text column's binding path, then the Binding property of any
        /// other column type that exposes one, read by reflection. Returns null for template
        /// columns without a PropertyName.
        /// </summary>
        private string? ResolveColumnPath(DataGridColumn column)
        {
            // 1) Explicit property name first.
            var explicitName = GetPropertyName(column);
            if (!string.IsNullOrWhiteSpace(explicitName))
                return explicitName;

            // 2) Template-free sortability: only supports simple bound columns
            if (column is DataGridTextColumn txt)
            {
                var b = txt.Binding;
                if (b != null)
                    return b.Path?.Path;
            }

            if (column.GetType().GetProperty("Binding")?.GetValue(column) is Microsoft.UI.Xaml.Data.Binding bindingObj)
            {
                return bindingObj.Path?.Path;
            }

            return null;
        }

        /// <summary>
        /// Follows a dotted path through public properties by reflection; for example,
        /// "Customer.Name" reads item.Customer and then its Name. A null value or a missing
        /// property at any step yields null, and fields and indexers are not read.
        /// </summary>
        private static object? GetPathValue(object? obj, string path)
        {
            var cur = obj;
            foreach (var part in path.Split('.'))
            {
                if (cur == null) return null;
                var p = cur.GetType().GetProperty(part);
                if (p == null) return null;
                cur = p.GetValue(cur);
            }
            return cur;
        }


        /// <summary>
        /// When true, the grid's Height is set to fit its header and rows, capped by MaxListHeight;
        /// turning it on queues a resize.
        /// </summary>
        public static readonly DependencyProperty SizeToContentProperty =
            DependencyProperty.Register(
                nameof(SizeToContent),
                typeof(bool),
                typeof(TableControl),
                new PropertyMetadata(false, OnSizeToContentChanged));

        private static readonly Regex BindingPathRegex = new(
            "^[A-Za-z_]\\w*(\\.[A-Za-z_]\\w*)*$",
            RegexOptions.Compiled);

        public bool SizeToContent
        {
            get => (bool)GetValue(SizeToContentProperty);
            set => SetValue(SizeToContentProperty, value);
        }

        private static void OnSizeToContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TableControl)d).QueueResize();
        }

        public static readonly DependencyProperty MaxListHeightProperty =
            DependencyProperty.Register(
                nameof(MaxListHeight),
                typeof(double),
                typeof(TableControl),
                new PropertyMetadata(double.PositiveInfinity, OnMaxListHeightChanged));

        private static void OnMaxListHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TableControl)d).QueueResize();
        }

        private void QueueResize()
        {
            // Every call enqueues its own ResizeToContent at low priority, so several triggers in
            // one burst produce several resizes. Nothing is queued while SizeToContent is false.
            if (!SizeToContent) return;

            DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, ResizeToContent);
        }

        private void ResizeToContent()
        {
            // Checked again because SizeToContent may have been turned off between queueing and
            // running.
            if (!SizeToContent) return;

            // Measure requested heights (works even if grid isn't measured yet)
            var headerHeight = FindDescendantHeightOfType("CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeadersPresenter");
            var rowsHeight = FindDescendantHeightOfType("CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridRowsPresenter");

            // Uses the current ActualHeight of the header presenter and the rows presenter, found
            // by type name. Either one counts as 0 until it exists and has been laid out.
            var content = headerHeight + rowsHeight;

            // If rows/header aren't available yet, estimate from the item count.
            if (content <= 0)
            {
                // Estimate example: 5 items, a NaN RowHeight and a header not yet laid out give 40
                // + 5 × 32 = 200. With a MaxListHeight of 150, the grid gets 150.
                var count = TryGetItemCountWithoutEnumeration();
                if (count is null)
                {
                    // With no source or an uncountable sequence, the local Height is removed so
                    // the grid falls back to normal layout.
                    PART_DataGrid.ClearValue(FrameworkElement.HeightProperty);
                    return;
                }

                var rowHeight = !double.IsNaN(PART_DataGrid.RowHeight) && PART_DataGrid.RowHeight > 0
                    ? PART_DataGrid.RowHeight
                    : 32;

                content = (headerHeight > 0 ? headerHeight : 40) + (count.Value * rowHeight);
            }

            var max = MaxListHeight;
            if (!double.IsInfinity(max))
                content = Math.Min(content, max);

            // The sums above cannot go negative. A negative MaxListHeight could make content
            // negative, and Math.Max turns that into 0.
            PART_DataGrid.Height = Math.Max(0, content);
        }

        /// <summary>
        /// Counts items without enumerating, so a lazy sequence is never run: a non-generic
        /// ICollection first, then any IReadOnlyCollection&lt;T&gt; through reflection, because T
        /// is unknown here. Other sequences give null.
        /// </summary>
        private int? TryGetItemCountWithoutEnumeration()
        {
            var src = PART_DataGrid.ItemsSource ?? ItemsSource;
            if (src is null) return null;

            if (src is ICollection collection)
                return collection.Count;

            var type = src.GetType();
            var iface = type.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType &&
                                     i.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>));

            var prop = iface?.GetProperty("Count");
            if (prop is not null)
            {
                var val = prop.GetValue(src);
                if (val is int i) return i;
            }

            return null;
        }

        private double FindDescendantHeightOfType(string fullTypeName)
        {
            // Returns 0 when the element is missing, is not a FrameworkElement, or has not been
            // laid out yet.
            var el = FindDescendantByTypeName(PART_DataGrid, fullTypeName) as FrameworkElement;
            if (el is null || el.ActualHeight <= 0) return 0;
            return el.ActualHeight;
        }

        /// <summary>
        /// Depth-first search that checks the root itself, compares full type names as strings, and
        /// returns the first match in child order.
        /// </summary>
        private static DependencyObject? FindDescendantByTypeName(DependencyObject root, string fullTypeName)
        {
            var t = root.GetType();
            if (t.FullName == fullTypeName) return root;

            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                var match = FindDescendantByTypeName(child, fullTypeName);
                if (match != null) return match;
            }
            return null;
        }

        /// <summary>
        /// Lazy breadth-first walk that yields every descendant of type T but never the root
        /// itself. It keeps descending below matches, so nested rows would be found too. A null
        /// root yields nothing.
        /// </summary>
        private static IEnumerable<T> FindVisualDescendants<T>(DependencyObject root) where T : DependencyObject
        {
            if (root == null) yield break;

            var queue = new Queue<DependencyObject>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                var count = VisualTreeHelper.GetChildrenCount(current);
                for (var index = 0; index < count; index++)
                {
                    var child = VisualTreeHelper.GetChild(current, index);
                    if (child is T typed)
                    {
                        yield return typed;
                    }

                    queue.Enqueue(child);
                }
            }
        }
    }
}
