// Stand-in, Linux build only, for the CommunityToolkit.WinUI.UI.Controls.DataGrid package: the row, cell
// and column-header elements with the properties the project's code and its XamlTypeInfo use. They draw
// nothing; the stand-in grid never creates them.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CommunityToolkit.WinUI.UI.Controls
{
    public class DataGridRow : Control
    {
        public static readonly DependencyProperty DetailsTemplateProperty =
            DependencyProperty.Register(nameof(DetailsTemplate), typeof(DataTemplate), typeof(DataGridRow), new PropertyMetadata(null));
        public static readonly DependencyProperty DetailsVisibilityProperty =
            DependencyProperty.Register(nameof(DetailsVisibility), typeof(Visibility), typeof(DataGridRow), new PropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(DataGridRow), new PropertyMetadata(null));
        public static readonly DependencyProperty HeaderStyleProperty =
            DependencyProperty.Register(nameof(HeaderStyle), typeof(Style), typeof(DataGridRow), new PropertyMetadata(null));

        public bool IsValid => true;

        public DataTemplate? DetailsTemplate { get => (DataTemplate?)GetValue(DetailsTemplateProperty); set => SetValue(DetailsTemplateProperty, value); }
        public Visibility DetailsVisibility { get => (Visibility)GetValue(DetailsVisibilityProperty); set => SetValue(DetailsVisibilityProperty, value); }
        public object? Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public Style? HeaderStyle { get => (Style?)GetValue(HeaderStyleProperty); set => SetValue(HeaderStyleProperty, value); }
    }

    public sealed class DataGridCell : Control
    {
        public bool IsValid => true;
    }
}

namespace CommunityToolkit.WinUI.UI.Controls.Primitives
{
    public class DataGridColumnHeader : ContentControl
    {
        public static readonly DependencyProperty SeparatorBrushProperty =
            DependencyProperty.Register(nameof(SeparatorBrush), typeof(Brush), typeof(DataGridColumnHeader), new PropertyMetadata(null));
        public static readonly DependencyProperty SeparatorVisibilityProperty =
            DependencyProperty.Register(nameof(SeparatorVisibility), typeof(Visibility), typeof(DataGridColumnHeader), new PropertyMetadata(Visibility.Visible));

        public Brush? SeparatorBrush { get => (Brush?)GetValue(SeparatorBrushProperty); set => SetValue(SeparatorBrushProperty, value); }
        public Visibility SeparatorVisibility { get => (Visibility)GetValue(SeparatorVisibilityProperty); set => SetValue(SeparatorVisibilityProperty, value); }
    }
}
