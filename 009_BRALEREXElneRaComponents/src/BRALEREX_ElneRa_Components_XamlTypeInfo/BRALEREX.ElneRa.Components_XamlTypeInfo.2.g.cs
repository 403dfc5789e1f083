#pragma warning disable 1591

namespace BRALEREX.ElneRa.Components.BRALEREX_ElneRa_Components_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {
        // Get (present) <Property Name="DataGrid.DragIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_742_DataGrid_DragIndicatorStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DragIndicatorStyle;
        }
        // Set (present) <Property Name="DataGrid.DragIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_742_DataGrid_DragIndicatorStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DragIndicatorStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGrid.DropLocationIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_743_DataGrid_DropLocationIndicatorStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DropLocationIndicatorStyle;
        }
        // Set (present) <Property Name="DataGrid.DropLocationIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_743_DataGrid_DropLocationIndicatorStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).DropLocationIndicatorStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGrid.FrozenColumnCount" Type="Int32" />
        private object get_744_DataGrid_FrozenColumnCount(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).FrozenColumnCount;
        }
        // Set (present) <Property Name="DataGrid.FrozenColumnCount" Type="Int32" />
        private void set_744_DataGrid_FrozenColumnCount(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).FrozenColumnCount = (int) Value;
        }
        // Get (present) <Property Name="DataGrid.IsValid" Type="Boolean" ReadOnly="true" />
        private object get_745_DataGrid_IsValid(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IsValid;
        }
        // Get (present) <Property Name="DataGrid.IncrementalLoadingThreshold" Type="Double" />
        private object get_746_DataGrid_IncrementalLoadingThreshold(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IncrementalLoadingThreshold;
        }
        // Set (present) <Property Name="DataGrid.IncrementalLoadingThreshold" Type="Double" />
        private void set_746_DataGrid_IncrementalLoadingThreshold(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IncrementalLoadingThreshold = (double) Value;
        }
        // Get (present) <Property Name="DataGrid.IncrementalLoadingTrigger" Type="Microsoft.UI.Xaml.Controls.IncrementalLoadingTrigger" />
        private object get_747_DataGrid_IncrementalLoadingTrigger(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IncrementalLoadingTrigger;
        }
        // Set (present) <Property Name="DataGrid.IncrementalLoadingTrigger" Type="Microsoft.UI.Xaml.Controls.IncrementalLoadingTrigger" />
        private void set_747_DataGrid_IncrementalLoadingTrigger(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).IncrementalLoadingTrigger = (global::Microsoft.UI.Xaml.Controls.IncrementalLoadingTrigger) Value;
        }
        // Get (present) <Property Name="DataGrid.ItemsSource" Type="System.Collections.IEnumerable" />
        private object get_748_DataGrid_ItemsSource(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ItemsSource;
        }
        // Set (present) <Property Name="DataGrid.ItemsSource" Type="System.Collections.IEnumerable" />
        private void set_748_DataGrid_ItemsSource(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).ItemsSource = (global::System.Collections.IEnumerable) Value;
        }
        // Get (present) <Property Name="DataGrid.MaxColumnWidth" Type="Double" />
        private object get_749_DataGrid_MaxColumnWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).MaxColumnWidth;
        }
        // Set (present) <Property Name="DataGrid.MaxColumnWidth" Type="Double" />
        private void set_749_DataGrid_MaxColumnWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).MaxColumnWidth = (double) Value;
        }
        // Get (present) <Property Name="DataGrid.RowBackground" Type="Microsoft.UI.Xaml.Media.Brush" />
        private object get_750_DataGrid_RowBackground(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowBackground;
        }
        // Set (present) <Property Name="DataGrid.RowBackground" Type="Microsoft.UI.Xaml.Media.Brush" />
        private void set_750_DataGrid_RowBackground(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowBackground = (global::Microsoft.UI.Xaml.Media.Brush) Value;
        }
        // Get (present) <Property Name="DataGrid.RowDetailsTemplate" Type="Microsoft.UI.Xaml.DataTemplate" />
        private object get_751_DataGrid_RowDetailsTemplate(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowDetailsTemplate;
        }
        // Set (present) <Property Name="DataGrid.RowDetailsTemplate" Type="Microsoft.UI.Xaml.DataTemplate" />
        private void set_751_DataGrid_RowDetailsTemplate(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowDetailsTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        // Get (present) <Property Name="DataGrid.RowDetailsVisibilityMode" Type="CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode" />
        private object get_752_DataGrid_RowDetailsVisibilityMode(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowDetailsVisibilityMode;
        }
        // Set (present) <Property Name="DataGrid.RowDetailsVisibilityMode" Type="CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode" />
        private void set_752_DataGrid_RowDetailsVisibilityMode(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowDetailsVisibilityMode = (global::CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsVisibilityMode) Value;
        }
        // Get (present) <Property Name="DataGrid.RowForeground" Type="Microsoft.UI.Xaml.Media.Brush" />
        private object get_753_DataGrid_RowForeground(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowForeground;
        }
        // Set (present) <Property Name="DataGrid.RowForeground" Type="Microsoft.UI.Xaml.Media.Brush" />
        private void set_753_DataGrid_RowForeground(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowForeground = (global::Microsoft.UI.Xaml.Media.Brush) Value;
        }
        // Get (present) <Property Name="DataGrid.RowHeight" Type="Double" />
        private object get_754_DataGrid_RowHeight(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeight;
        }
        // Set (present) <Property Name="DataGrid.RowHeight" Type="Double" />
        private void set_754_DataGrid_RowHeight(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeight = (double) Value;
        }
        // Get (present) <Property Name="DataGrid.RowHeaderWidth" Type="Double" />
        private object get_755_DataGrid_RowHeaderWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeaderWidth;
        }
        // Set (present) <Property Name="DataGrid.RowHeaderWidth" Type="Double" />
        private void set_755_DataGrid_RowHeaderWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeaderWidth = (double) Value;
        }
        // Get (present) <Property Name="DataGrid.RowHeaderStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_756_DataGrid_RowHeaderStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeaderStyle;
        }
        // Set (present) <Property Name="DataGrid.RowHeaderStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_756_DataGrid_RowHeaderStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowHeaderStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGrid.SelectedIndex" Type="Int32" />
        private object get_757_DataGrid_SelectedIndex(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectedIndex;
        }
        // Set (present) <Property Name="DataGrid.SelectedIndex" Type="Int32" />
        private void set_757_DataGrid_SelectedIndex(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectedIndex = (int) Value;
        }
        // Get (present) <Property Name="DataGrid.SelectedItem" Type="System.Object" />
        private object get_758_DataGrid_SelectedItem(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectedItem;
        }
        // Set (present) <Property Name="DataGrid.SelectedItem" Type="System.Object" />
        private void set_758_DataGrid_SelectedItem(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectedItem = (object) Value;
        }
        // Get (present) <Property Name="DataGrid.Columns" Type="System.Collections.ObjectModel.ObservableCollection&lt;CommunityToolkit.WinUI.UI.Controls.DataGridColumn&gt;" ReadOnly="true" />
        private object get_759_DataGrid_Columns(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).Columns;
        }
        // Get (present) <Property Name="DataGridColumn.ActualWidth" Type="Double" ReadOnly="true" />
        private object get_760_DataGridColumn_ActualWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ActualWidth;
        }
        // Get (present) <Property Name="DataGridColumn.CanUserReorder" Type="Boolean" />
        private object get_761_DataGridColumn_CanUserReorder(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserReorder;
        }
        // Set (present) <Property Name="DataGridColumn.CanUserReorder" Type="Boolean" />
        private void set_761_DataGridColumn_CanUserReorder(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserReorder = (bool) Value;
        }
        // Get (present) <Property Name="DataGridColumn.CanUserResize" Type="Boolean" />
        private object get_762_DataGridColumn_CanUserResize(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserResize;
        }
        // Set (present) <Property Name="DataGridColumn.CanUserResize" Type="Boolean" />
        private void set_762_DataGridColumn_CanUserResize(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserResize = (bool) Value;
        }
        // Get (present) <Property Name="DataGridColumn.CanUserSort" Type="Boolean" />
        private object get_763_DataGridColumn_CanUserSort(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserSort;
        }
        // Set (present) <Property Name="DataGridColumn.CanUserSort" Type="Boolean" />
        private void set_763_DataGridColumn_CanUserSort(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserSort = (bool) Value;
        }
        // Get (present) <Property Name="DataGridColumn.CellStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_764_DataGridColumn_CellStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CellStyle;
        }
        // Set (present) <Property Name="DataGridColumn.CellStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_764_DataGridColumn_CellStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CellStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGridColumn.ClipboardContentBinding" Type="Microsoft.UI.Xaml.Data.Binding" />
        private object get_765_DataGridColumn_ClipboardContentBinding(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ClipboardContentBinding;
        }
        // Set (present) <Property Name="DataGridColumn.ClipboardContentBinding" Type="Microsoft.UI.Xaml.Data.Binding" />
        private void set_765_DataGridColumn_ClipboardContentBinding(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ClipboardContentBinding = (global::Microsoft.UI.Xaml.Data.Binding) Value;
        }
        // Get (present) <Property Name="DataGridColumn.DisplayIndex" Type="Int32" />
        private object get_766_DataGridColumn_DisplayIndex(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DisplayIndex;
        }
        // Set (present) <Property Name="DataGridColumn.DisplayIndex" Type="Int32" />
        private void set_766_DataGridColumn_DisplayIndex(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DisplayIndex = (int) Value;
        }
        // Get (present) <Property Name="DataGridColumn.DragIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_767_DataGridColumn_DragIndicatorStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DragIndicatorStyle;
        }
        // Set (present) <Property Name="DataGridColumn.DragIndicatorStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_767_DataGridColumn_DragIndicatorStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DragIndicatorStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGridColumn.HeaderStyle" Type="Microsoft.UI.Xaml.Style" />
        private object get_768_DataGridColumn_HeaderStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).HeaderStyle;
        }
        // Set (present) <Property Name="DataGridColumn.HeaderStyle" Type="Microsoft.UI.Xaml.Style" />
        private void set_768_DataGridColumn_HeaderStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).HeaderStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }
        // Get (present) <Property Name="DataGridColumn.Header" Type="System.Object" />
        private object get_769_DataGridColumn_Header(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Header;
        }
        // Set (present) <Property Name="DataGridColumn.Header" Type="System.Object" />
        private void set_769_DataGridColumn_Header(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Header = (object) Value;
        }
        // Get (present) <Property Name="DataGridColumn.IsAutoGenerated" Type="Boolean" ReadOnly="true" />
        private object get_770_DataGridColumn_IsAutoGenerated(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsAutoGenerated;
        }
        // Get (present) <Property Name="DataGridColumn.IsFrozen" Type="Boolean" ReadOnly="true" />
        private object get_771_DataGridColumn_IsFrozen(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsFrozen;
        }
        // Get (present) <Property Name="DataGridColumn.IsReadOnly" Type="Boolean" />
        private object get_772_DataGridColumn_IsReadOnly(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsReadOnly;
        }
        // Set (present) <Property Name="DataGridColumn.IsReadOnly" Type="Boolean" />
        private void set_772_DataGridColumn_IsReadOnly(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsReadOnly = (bool) Value;
        }
        // Get (present) <Property Name="DataGridColumn.MaxWidth" Type="Double" />
        private object get_773_DataGridColumn_MaxWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MaxWidth;
        }
        // Set (present) <Property Name="DataGridColumn.MaxWidth" Type="Double" />
        private void set_773_DataGridColumn_MaxWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MaxWidth = (double) Value;
        }
        // Get (present) <Property Name="DataGridColumn.MinWidth" Type="Double" />
        private object get_774_DataGridColumn_MinWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MinWidth;
        }
        // Set (present) <Property Name="DataGridColumn.MinWidth" Type="Double" />
        private void set_774_DataGridColumn_MinWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MinWidth = (double) Value;
        }
        // Get (present) <Property Name="DataGridColumn.SortDirection" Type="System.Nullable&lt;CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection&gt;" />
        private object get_775_DataGridColumn_SortDirection(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).SortDirection;
        }
        // Set (present) <Property Name="DataGridColumn.SortDirection" Type="System.Nullable&lt;CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection&gt;" />
        private void set_775_DataGridColumn_SortDirection(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).SortDirection = (global::System.Nullable<global::CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection>) Value;
        }
        // Get (present) <Property Name="DataGridColumn.Tag" Type="System.Object" />
        private object get_776_DataGridColumn_Tag(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Tag;
        }
        // Set (present) <Property Name="DataGridColumn.Tag" Type="System.Object" />
        private void set_776_DataGridColumn_Tag(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Tag = (object) Value;
        }
        // Get (present) <Property Name="DataGridColumn.Visibility" Type="Microsoft.UI.Xaml.Visibility" />
        private object get_777_DataGridColumn_Visibility(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Visibility;
        }
        // Set (present) <Property Name="DataGridColumn.Visibility" Type="Microsoft.UI.Xaml.Visibility" />
        private void set_777_DataGridColumn_Visibility(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Visibility = (global::Microsoft.UI.Xaml.Visibility) Value;
        }
        // Get (present) <Property Name="DataGridColumn.Width" Type="CommunityToolkit.WinUI.UI.Controls.DataGridLength" />
        private object get_778_DataGridColumn_Width(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Width;
        }
        // Set (present) <Property Name="DataGridColumn.Width" Type="CommunityToolkit.WinUI.UI.Controls.DataGridLength" />
        private void set_778_DataGridColumn_Width(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Width = ((global::CommunityToolkit.WinUI.UI.Controls.DataGridLength)Value);
        }
        // Get (present) <Property Name="DataGrid.CurrentColumn" Type="CommunityToolkit.WinUI.UI.Controls.DataGridColumn" />
        private object get_779_DataGrid_CurrentColumn(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CurrentColumn;
        }
        // Set (present) <Property Name="DataGrid.CurrentColumn" Type="CommunityToolkit.WinUI.UI.Controls.DataGridColumn" />
        private void set_779_DataGrid_CurrentColumn(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).CurrentColumn = (global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn) Value;
        }
        // Get (present) <Property Name="DataGrid.RowGroupHeaderPropertyNameAlternative" Type="System.String" />
        private object get_780_DataGrid_RowGroupHeaderPropertyNameAlternative(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowGroupHeaderPropertyNameAlternative;
        }
        // Set (present) <Property Name="DataGrid.RowGroupHeaderPropertyNameAlternative" Type="System.String" />
        private void set_780_DataGrid_RowGroupHeaderPropertyNameAlternative(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowGroupHeaderPropertyNameAlternative = (string) Value;
        }
        // Get (present) <Property Name="DataGrid.RowGroupHeaderStyles" Type="System.Collections.ObjectModel.ObservableCollection&lt;CommunityToolkit.WinUI.UI.Controls.DataGridRowGroupStyleInfo&gt;" ReadOnly="true" />
        private object get_781_DataGrid_RowGroupHeaderStyles(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).RowGroupHeaderStyles;
        }
        // Get (present) <Property Name="DataGrid.SelectedItems" Type="System.Collections.IList" ReadOnly="true" />
        private object get_782_DataGrid_SelectedItems(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)instance).SelectedItems;
        }
        // Get (present) <Property Name="Color.A" Type="Byte" />
        private object get_783_Color_A(object instance)
        {
            return ((global::Windows.UI.Color)instance).A;
        }
        // Set (present) <Property Name="Color.A" Type="Byte" />
        private void set_783_Color_A(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.A = (byte) Value;
        }
        // Get (present) <Property Name="Color.R" Type="Byte" />
        private object get_784_Color_R(object instance)
        {
            return ((global::Windows.UI.Color)instance).R;
        }
        // Set (present) <Property Name="Color.R" Type="Byte" />
        private void set_784_Color_R(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.R = (byte) Value;
        }
        // Get (present) <Property Name="Color.G" Type="Byte" />
        private object get_785_Color_G(object instance)
        {
            return ((global::Windows.UI.Color)instance).G;
        }
        // Set (present) <Property Name="Color.G" Type="Byte" />
        private void set_785_Color_G(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.G = (byte) Value;
        }
        // Get (present) <Property Name="Color.B" Type="Byte" />
        private object get_786_Color_B(object instance)
        {
            return ((global::Windows.UI.Color)instance).B;
        }
        // Set (present) <Property Name="Color.B" Type="Byte" />
        private void set_786_Color_B(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.B = (byte) Value;
        }
        // Get (present) <Property Name="TableControl.Columns" Type="System.Collections.ObjectModel.ObservableCollection&lt;CommunityToolkit.WinUI.UI.Controls.DataGridColumn&gt;" ReadOnly="true" />
        private object get_787_TableControl_Columns(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).Columns;
        }
        // Get (present) <Property Name="TableControl.ShowHeaders" Type="Boolean" />
        private object get_788_TableControl_ShowHeaders(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ShowHeaders;
        }
        // Set (present) <Property Name="TableControl.ShowHeaders" Type="Boolean" />
        private void set_788_TableControl_ShowHeaders(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ShowHeaders = (bool) Value;
        }
        // Get (present) <Property Name="TableControl.ShowBorder" Type="Boolean" />
        private object get_789_TableControl_ShowBorder(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ShowBorder;
        }
        // Set (present) <Property Name="TableControl.ShowBorder" Type="Boolean" />
        private void set_789_TableControl_ShowBorder(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ShowBorder = (bool) Value;
        }
        // Get (present) <Property Name="TableControl.CanSelect" Type="Boolean" />
        private object get_790_TableControl_CanSelect(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).CanSelect;
        }
        // Set (present) <Property Name="TableControl.CanSelect" Type="Boolean" />
        private void set_790_TableControl_CanSelect(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).CanSelect = (bool) Value;
        }
        // Get (present) <Property Name="TableControl.Selected" Type="System.Object" />
        private object get_791_TableControl_Selected(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).Selected;
        }
        // Set (present) <Property Name="TableControl.Selected" Type="System.Object" />
        private void set_791_TableControl_Selected(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).Selected = (object) Value;
        }
        // Get (present) <Property Name="TableControl.SelectionChangedCommand" Type="System.Windows.Input.ICommand" />
        private object get_792_TableControl_SelectionChangedCommand(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).SelectionChangedCommand;
        }
        // Set (present) <Property Name="TableControl.SelectionChangedCommand" Type="System.Windows.Input.ICommand" />
        private void set_792_TableControl_SelectionChangedCommand(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).SelectionChangedCommand = (global::System.Windows.Input.ICommand) Value;
        }
        // Get (present) <Property Name="TableControl.ItemsSource" Type="System.Collections.IEnumerable" />
        private object get_793_TableControl_ItemsSource(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ItemsSource;
        }
        // Set (present) <Property Name="TableControl.ItemsSource" Type="System.Collections.IEnumerable" />
        private void set_793_TableControl_ItemsSource(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).ItemsSource = (global::System.Collections.IEnumerable) Value;
        }
        // Get (present) <Property Name="TableControl.HumanizeHeaders" Type="System.Boolean" />
        private object get_794_TableControl_HumanizeHeaders(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).HumanizeHeaders;
        }
        // Set (present) <Property Name="TableControl.HumanizeHeaders" Type="System.Boolean" />
        private void set_794_TableControl_HumanizeHeaders(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).HumanizeHeaders = (bool) Value;
        }
        // Get (present) <Property Name="TableControl.SizeToContent" Type="System.Boolean" />
        private object get_795_TableControl_SizeToContent(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).SizeToContent;
        }
        // Set (present) <Property Name="TableControl.SizeToContent" Type="System.Boolean" />
        private void set_795_TableControl_SizeToContent(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).SizeToContent = (bool) Value;
        }
        // Get (present) <Property Name="TableControl.MaxListHeight" Type="System.Double" />
        private object get_796_TableControl_MaxListHeight(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).MaxListHeight;
        }
        // Set (present) <Property Name="TableControl.MaxListHeight" Type="System.Double" />
        private void set_796_TableControl_MaxListHeight(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TableControl)instance).MaxListHeight = (double) Value;
        }
        // Get (present) <Property Name="TableControl.PropertyName" Type="System.String" Attached="true" />
        private object get_797_TableControl_PropertyName(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Controls.TableControl.GetPropertyName((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        // Set (present) <Property Name="TableControl.PropertyName" Type="System.String" Attached="true" />
        private void set_797_TableControl_PropertyName(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Controls.TableControl.SetPropertyName((global::Microsoft.UI.Xaml.DependencyObject)instance, (string) Value);
        }
        // Get (present) <Property Name="TagControl.Value" Type="System.String" />
        private object get_798_TagControl_Value(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Value;
        }
        // Set (present) <Property Name="TagControl.Value" Type="System.String" />
        private void set_798_TagControl_Value(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Value = (string) Value;
        }
        // Get (present) <Property Name="TagControl.Suffix" Type="System.String" />
        private object get_799_TagControl_Suffix(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Suffix;
        }
        // Set (present) <Property Name="TagControl.Suffix" Type="System.String" />
        private void set_799_TagControl_Suffix(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Suffix = (string) Value;
        }
        // Get (present) <Property Name="TagControl.Size" Type="System.Int32" />
        private object get_800_TagControl_Size(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Size;
        }
        // Set (present) <Property Name="TagControl.Size" Type="System.Int32" />
        private void set_800_TagControl_Size(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TagControl)instance).Size = (int) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.Title" Type="System.String" />
        private object get_801_TextAreaValueControl_Title(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Title;
        }
        // Set (present) <Property Name="TextAreaValueControl.Title" Type="System.String" />
        private void set_801_TextAreaValueControl_Title(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Title = (string) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.Text" Type="System.String" />
        private object get_802_TextAreaValueControl_Text(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Text;
        }
        // Set (present) <Property Name="TextAreaValueControl.Text" Type="System.String" />
        private void set_802_TextAreaValueControl_Text(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Text = (string) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.Placeholder" Type="System.String" />
        private object get_803_TextAreaValueControl_Placeholder(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Placeholder;
        }
        // Set (present) <Property Name="TextAreaValueControl.Placeholder" Type="System.String" />
        private void set_803_TextAreaValueControl_Placeholder(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Placeholder = (string) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.Orientation" Type="Microsoft.UI.Xaml.Controls.Orientation" />
        private object get_804_TextAreaValueControl_Orientation(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Orientation;
        }
        // Set (present) <Property Name="TextAreaValueControl.Orientation" Type="Microsoft.UI.Xaml.Controls.Orientation" />
        private void set_804_TextAreaValueControl_Orientation(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.HorizontalTitleSize" Type="Microsoft.UI.Xaml.GridLength" />
        private object get_805_TextAreaValueControl_HorizontalTitleSize(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).HorizontalTitleSize;
        }
        // Set (present) <Property Name="TextAreaValueControl.HorizontalTitleSize" Type="Microsoft.UI.Xaml.GridLength" />
        private void set_805_TextAreaValueControl_HorizontalTitleSize(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).HorizontalTitleSize = ((global::Microsoft.UI.Xaml.GridLength)Value);
        }
        // Get (present) <Property Name="TextAreaValueControl.AutoValueSize" Type="System.Boolean" />
        private object get_806_TextAreaValueControl_AutoValueSize(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).AutoValueSize;
        }
        // Set (present) <Property Name="TextAreaValueControl.AutoValueSize" Type="System.Boolean" />
        private void set_806_TextAreaValueControl_AutoValueSize(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).AutoValueSize = (bool) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.MinTextAreaHeight" Type="System.Double" />
        private object get_807_TextAreaValueControl_MinTextAreaHeight(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).MinTextAreaHeight;
        }
        // Set (present) <Property Name="TextAreaValueControl.MinTextAreaHeight" Type="System.Double" />
        private void set_807_TextAreaValueControl_MinTextAreaHeight(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).MinTextAreaHeight = (double) Value;
        }
        // Get (present) <Property Name="TextAreaValueControl.MaxLength" Type="System.Int32" />
        private object get_808_TextAreaValueControl_MaxLength(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).MaxLength;
        }
        // Set (present) <Property Name="TextAreaValueControl.MaxLength" Type="System.Int32" />
        private void set_808_TextAreaValueControl_MaxLength(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TextAreaValueControl)instance).MaxLength = (int) Value;
        }
        // Get (present) <Property Name="StringNullOrEmptyToDoubleConverter.FalseValue" Type="System.Double" />
        private object get_809_StringNullOrEmptyToDoubleConverter_FalseValue(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToDoubleConverter)instance).FalseValue;
        }
        // Set (present) <Property Name="StringNullOrEmptyToDoubleConverter.FalseValue" Type="System.Double" />
        private void set_809_StringNullOrEmptyToDoubleConverter_FalseValue(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToDoubleConverter)instance).FalseValue = (double) Value;
        }
        // Get (present) <Property Name="StringNullOrEmptyToDoubleConverter.TrueValue" Type="System.Double" />
        private object get_810_StringNullOrEmptyToDoubleConverter_TrueValue(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToDoubleConverter)instance).TrueValue;
        }
        // Set (present) <Property Name="StringNullOrEmptyToDoubleConverter.TrueValue" Type="System.Double" />
        private void set_810_StringNullOrEmptyToDoubleConverter_TrueValue(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Converters.StringNullOrEmptyToDoubleConverter)instance).TrueValue = (double) Value;
        }
        // Get (present) <Property Name="TileControl.Theme" Type="System.String" />
        private object get_811_TileControl_Theme(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Theme;
        }
        // Set (present) <Property Name="TileControl.Theme" Type="System.String" />
        private void set_811_TileControl_Theme(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Theme = (string) Value;
        }
        // Get (present) <Property Name="TileControl.ClickCommand" Type="System.Windows.Input.ICommand" />
        private object get_812_TileControl_ClickCommand(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ClickCommand;
        }
        // Set (present) <Property Name="TileControl.ClickCommand" Type="System.Windows.Input.ICommand" />
        private void set_812_TileControl_ClickCommand(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ClickCommand = (global::System.Windows.Input.ICommand) Value;
        }
        // Get (present) <Property Name="TileControl.ClickCommandParameter" Type="System.Object" />
        private object get_813_TileControl_ClickCommandParameter(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ClickCommandParameter;
        }
        // Set (present) <Property Name="TileControl.ClickCommandParameter" Type="System.Object" />
        private void set_813_TileControl_ClickCommandParameter(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ClickCommandParameter = (object) Value;
        }
        // Get (present) <Property Name="TileControl.Image" Type="System.String" />
        private object get_814_TileControl_Image(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Image;
        }
        // Set (present) <Property Name="TileControl.Image" Type="System.String" />
        private void set_814_TileControl_Image(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Image = (string) Value;
        }
        // Get (present) <Property Name="TileControl.HasImage" Type="System.Boolean" ReadOnly="true" />
        private object get_815_TileControl_HasImage(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).HasImage;
        }
        // Get (present) <Property Name="TileControl.Title" Type="System.Object" />
        private object get_816_TileControl_Title(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Title;
        }
        // Set (present) <Property Name="TileControl.Title" Type="System.Object" />
        private void set_816_TileControl_Title(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Title = (object) Value;
        }
        // Get (present) <Property Name="TileControl.Description" Type="System.Object" />
        private object get_817_TileControl_Description(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Description;
        }
        // Set (present) <Property Name="TileControl.Description" Type="System.Object" />
        private void set_817_TileControl_Description(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).Description = (object) Value;
        }
        // Get (present) <Property Name="TileControl.ImagePosition" Type="Components.Controls.ImagePosition" />
        private object get_818_TileControl_ImagePosition(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ImagePosition;
        }
        // Set (present) <Property Name="TileControl.ImagePosition" Type="Components.Controls.ImagePosition" />
        private void set_818_TileControl_ImagePosition(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TileControl)instance).ImagePosition = (global::BRALEREX.ElneRa.Components.Controls.ImagePosition) Value;
        }
        // Get (present) <Property Name="BreadcrumbBar.ItemsSource" Type="System.Object" />
        private object get_819_BreadcrumbBar_ItemsSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemsSource;
        }
        // Set (present) <Property Name="BreadcrumbBar.ItemsSource" Type="System.Object" />
        private void set_819_BreadcrumbBar_ItemsSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemsSource = (object) Value;
        }
        // Get (present) <Property Name="BreadcrumbBar.ItemTemplate" Type="System.Object" />
        private object get_820_BreadcrumbBar_ItemTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemTemplate;
        }
        // Set (present) <Property Name="BreadcrumbBar.ItemTemplate" Type="System.Object" />
        private void set_820_BreadcrumbBar_ItemTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemTemplate = (object) Value;
        }
        // Get (present) <Property Name="TitleBar.CurrentFlowNavigation" Type="Shared.Models.NavigationModel[]" />
        private object get_821_TitleBar_CurrentFlowNavigation(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).CurrentFlowNavigation;
        }
        // Set (present) <Property Name="TitleBar.CurrentFlowNavigation" Type="Shared.Models.NavigationModel[]" />
        private void set_821_TitleBar_CurrentFlowNavigation(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).CurrentFlowNavigation = (global::BRALEREX.ElneRa.Shared.Models.NavigationModel[]) Value;
        }
        // Get (present) <Property Name="NavigationModel.Type" Type="System.Type" />
        private object get_822_NavigationModel_Type(object instance)
        {
            return ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).Type;
        }
        // Set (present) <Property Name="NavigationModel.Type" Type="System.Type" />
        private void set_822_NavigationModel_Type(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).Type = (global::System.Type) Value;
        }
        // Get (present) <Property Name="NavigationModel.IsCurrentFlow" Type="System.Boolean" />
        private object get_823_NavigationModel_IsCurrentFlow(object instance)
        {
            return ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsCurrentFlow;
        }
        // Set (present) <Property Name="NavigationModel.IsCurrentFlow" Type="System.Boolean" />
        private void set_823_NavigationModel_IsCurrentFlow(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsCurrentFlow = (bool) Value;
        }
        // Get (present) <Property Name="NavigationModel.IsCurrentStep" Type="System.Boolean" />
        private object get_824_NavigationModel_IsCurrentStep(object instance)
        {
            return ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsCurrentStep;
        }
        // Set (present) <Property Name="NavigationModel.IsCurrentStep" Type="System.Boolean" />
        private void set_824_NavigationModel_IsCurrentStep(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsCurrentStep = (bool) Value;
        }
        // Get (present) <Property Name="NavigationModel.IsPreviousStep" Type="System.Boolean" />
        private object get_825_NavigationModel_IsPreviousStep(object instance)
        {
            return ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsPreviousStep;
        }
        // Set (present) <Property Name="NavigationModel.IsPreviousStep" Type="System.Boolean" />
        private void set_825_NavigationModel_IsPreviousStep(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsPreviousStep = (bool) Value;
        }
        // Get (present) <Property Name="NavigationModel.IsNextStep" Type="System.Boolean" />
        private object get_826_NavigationModel_IsNextStep(object instance)
        {
            return ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsNextStep;
        }
        // Set (present) <Property Name="NavigationModel.IsNextStep" Type="System.Boolean" />
        private void set_826_NavigationModel_IsNextStep(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Shared.Models.NavigationModel)instance).IsNextStep = (bool) Value;
        }
        // Get (present) <Property Name="TitleBar.FlowOpacity" Type="System.Double" />
        private object get_827_TitleBar_FlowOpacity(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).FlowOpacity;
        }
        // Set (present) <Property Name="TitleBar.FlowOpacity" Type="System.Double" />
        private void set_827_TitleBar_FlowOpacity(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).FlowOpacity = (double) Value;
        }
        // Get (present) <Property Name="TitleBar.IsMainMenuEnabled" Type="System.Boolean" />
        private object get_828_TitleBar_IsMainMenuEnabled(object instance)
        {
            return ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).IsMainMenuEnabled;
        }
        // Set (present) <Property Name="TitleBar.IsMainMenuEnabled" Type="System.Boolean" />
        private void set_828_TitleBar_IsMainMenuEnabled(object instance, object Value)
        {
            ((global::BRALEREX.ElneRa.Components.Controls.TitleBar)instance).IsMainMenuEnabled = (bool) Value;
        }
    }
}

#pragma warning restore 1591
