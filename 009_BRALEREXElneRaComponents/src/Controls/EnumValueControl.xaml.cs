using Microsoft.UI.Xaml;
using System;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A control that displays and changes a grouped enumeration value.
  /// </summary>
  public sealed partial class EnumValueControl : BaseNotifyPropertyChanged {

    #region Properties

    /// <summary>
    /// Gets or sets the enumeration type to use.
    /// </summary>
    public Type? EnumType { set; get; }

    /// <summary>
    /// Gets or sets the displayed name.
    /// </summary>
    new public string Title {
      set {
        base.Title = value;
      }
      // Never returns null; an unset base title reads as an empty string.
      get => base.Title ?? string.Empty;
    }

    /// <summary>
    /// Gets or sets the current enumeration value.
    /// </summary>
    new public string Value {
      set {
        base.Value = value;
      }
      // A base value that is not a string, or null, reads as an empty string rather than throwing.
      get => base.Value as string ?? string.Empty;
    }

    #endregion

    #region Ctors and Dtors 

    /// <summary>
    /// Creates a new instance of type <see cref="EnumValueControl"/>.
    /// </summary>
    public EnumValueControl() {
      InitializeComponent();
    }

    #endregion

  }
}
