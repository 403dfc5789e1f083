using Microsoft.UI.Xaml;
using System;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A control that displays and changes an enumeration value without the grouping.
  /// </summary>
  public sealed partial class DirectEnumValueControl : BaseNotifyPropertyChanged {


    #region Properties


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
    new public object? Value {
      set {
        // The base value is stored first so SelectItem works with the value already current; this
        // also runs for null.
        base.Value = value;
        this.SelectItem(value);
      }
      get => base.Value;
    }

    /// <summary>
    /// Gets or sets the enumeration type to use.
    /// </summary>
    public Type? EnumType { set; get; }

    /// <summary>
    /// Gets or sets the translation prefix, only relevant if <see cref="ReadOnly"/> is <see langword="true"/>.
    /// </summary>
    public string? TranslationPrefix { set; get; }

    #endregion

    #region Ctors and Dtors 

    /// <summary>
    /// Creates a new instance of type <see cref="DirectEnumValueControl"/>.
    /// </summary>
    public DirectEnumValueControl() {
      InitializeComponent();
    }

    #endregion

  }
}
