using Microsoft.UI.Dispatching;
using System.ComponentModel;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A control that a tree item that is favoratable.
  /// </summary>
  public sealed partial class FavorateTreeNode : INotifyPropertyChanged {

    #region Properties

    /// <summary>
    /// Gets or sets the id of the directory that this control represents.
    /// </summary>
    public string? DirectoryId {
      set {
        // Stored before the event so handlers reading DirectoryId see the new value; null means no
        // directory is assigned.
        field = value;
        PropertyChanged?.Invoke(this, new(nameof(this.DirectoryId)));
      }
      get;
    } = null;


    #endregion

    #region Ctors and Dtors

    /// <summary>
    /// Creates a new instance of type <see cref="FavorateTreeNode"/>.
    /// </summary>
    public FavorateTreeNode() {
      InitializeComponent();
    }

    #endregion

    #region Events

    /// <inheritdoc />
    public new event PropertyChangedEventHandler? PropertyChanged;

    #endregion

  }
}
