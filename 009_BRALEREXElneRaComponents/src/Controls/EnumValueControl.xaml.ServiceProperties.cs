using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections;

namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class EnumValueControl {

    #region Properties

    /// <summary>
    /// Gets or sets the primary orientation.
    /// </summary>
    public Orientation Orientation { get; set; } = default;

    /// <summary>
    /// Gets or sets the horizontal size of the title.
    /// </summary>
    public GridLength HorizontalTitleSize { set; get; } = new(200, GridUnitType.Pixel);

    /// <summary>
    /// Gets or sets wheter to select the minimum size automatically.
    /// </summary>
    public bool AutoValueSize { set; get; } = false;

    /// <summary>
    /// Gets or sets a collection of every available enumeration value.
    /// </summary>
    public IEnumerable? EnumValues { set; get; }

    /// <summary>
    /// Gets or sets whether to only show what is in <see cref="Value"/>.
    /// </summary>
    public bool ReadOnly { set; get; } = false;

    #endregion

  }
}
