using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Shared;
using Windows.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Text;
using Microsoft.UI.Xaml.Documents;

namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class HeaderControl : BaseNotifyPropertyChanged {

    #region Properties

    /// <summary>
    ///Gets or sets the title.
    /// </summary>
    new public string? Title {
      set {
        base.Title = value;
      }
      get => base.Title ?? string.Empty;
    }

    /// <summary>
    ///Gets or sets the ignore in breadcrumbs.
    /// </summary>
    public bool IgnoreInBreadcrumbs {
      set;
      get;
    } = false;

    /// <summary>
    ///Gets or sets the shift.
    /// </summary>
    public bool Shift {
      set;
      get;
    } = false;


    /// <summary>
    ///Gets or sets the color alternator.
    /// </summary>
    public int ColorAlternatorValue {
      get;
      set;
    } = 0;

    /// <summary>
    ///Gets or sets the color indexes.
    /// </summary>
    public string? ColorIndexes {
      set;
      get;
    } = null;

    /// <summary>
    ///Gets or sets the color words.
    /// </summary>
    public string? ColorWords {
      set;
      get;
    } = null;


    /// <summary>
    ///Gets or sets wether to ignore in <see cref="DockingService"/>.
    /// </summary>
    public bool IgnoreOnlyInFlow {
      set;
      get;
    } = false;


    /// <summary>
    ///Gets or sets wether text wrapping should be disabled.
    /// </summary>
    public bool NoTextWrap {
      set;
      get;
    } = false;

    /// <summary>
    ///Gets or sets wether ellipsis should be used.
    /// </summary>
    public bool UseEllipsis {
      set;
      get;
    } = false;

    /// <summary>
    ///Gets or sets the size.
    /// </summary>
    public int Size {
      set {
        field = value;
        // -1 means the default 36; otherwise the font size is 12 + 2 × size, e.g. size 5 gives 22
        // and size 18 gives 48.
        this.run.FontSize = value == -1 ? 36 : 12 + value * 2;
      }
      get;
    } = -1;

    #endregion

  }
}
