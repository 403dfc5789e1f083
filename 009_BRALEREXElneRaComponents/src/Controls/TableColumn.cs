using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// Represents a column in a TableControl with a header label and content area.
/// </summary>
[ContentProperty(Name = "Content")]
public sealed class TableColumn
 {
    /// <summary>
    /// Gets or sets the column header content.
    /// </summary>
    public object? Header { get; set; }

    /// <summary>
    /// Gets or sets the column cell content template
    /// </summary>
    public DataTemplate? CellTemplate { get; set; }

    /// <summary>
    /// Gets or sets the column content.
    /// </summary>
    public object? Content { get; set; }

    /// <summary>
    /// Gets or sets the property name from the model to display
    /// </summary>
    public string? PropertyName { get; set; }
}
