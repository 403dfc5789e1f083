using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class GenericListControl {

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
    /// Gets or sets the command to invoke when the value has changed.
    /// </summary>
    public ICommand? ChangedCommand { set; get; }

    #endregion

  }
}
