using Microsoft.UI.Xaml;
using System.Collections;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A control that displays and changes a grouped list of values.
  /// </summary>
  public sealed partial class GenericListControl : BaseNotifyPropertyChanged {

    #region Dependency properties

    /// <summary>
    /// Gets or sets the current displayed name.
    /// </summary>
    new public string Title {
      set {
        base.Title = value;
      }
      // Never returns null; an unset base title reads as an empty string.
      get => base.Title ?? string.Empty;
    }

    /// <summary>
    /// Gets or sets the current Value.
    /// </summary>
    new public object? Value {
      set {
        // Stored as an untyped object so items of any type can be selected; the getter returns
        // null when unset.
        base.Value = value;
      }
      get => base.Value;
    }

    /// <summary>
    /// Gets or sets the items to display.
    /// </summary>
    public IEnumerable? Items { set; get; }

    /// <summary>
    /// Gets or sets the name of the property of the <see cref="Items"/> that should be displayed.
    /// </summary>
    public string? DisplayProperty { set; get; }

    /// <summary>
    /// Gets or sets the placeholder if the <see cref="Items"/> list is empty.
    /// </summary>
    public string? Placeholder { set; get; }

    #endregion

    #region Ctors and Dtors 

    /// <summary>
    /// Creates a new instance of type <see cref="GenericListControl"/>.
    /// </summary>
    public GenericListControl() {
      InitializeComponent();
    }

    #endregion

  }
}
