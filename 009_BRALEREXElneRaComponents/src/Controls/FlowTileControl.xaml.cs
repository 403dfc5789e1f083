using Microsoft.UI.Xaml.Documents;
using System.ComponentModel;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A control that an multi purpose clickable tile.
  /// </summary>
  public sealed partial class FlowTileControl : INotifyPropertyChanged {

    #region Dependency properties

    /// <summary>
    /// Gets or sets the click command
    /// </summary>
    public ICommand? ClickCommand { set; get; }

    /// <summary>
    /// Gets or sets the paramater that will be passed to the click command.
    /// </summary>
    public object? ClickCommandParameter { set; get; }

    /// <summary>
    /// Gets or sets the image source
    /// </summary>
    public string? Image { set; get; }

    /// <summary>
    /// Gets wether this tile custom is configured to have an image.
    /// </summary>
    public bool HasImage => !string.IsNullOrEmpty(this.Image);

    /// <summary>
    /// Gets or sets the header
    /// </summary>
    public object? Title {
      set {
        // Uses the compiler-generated backing field; the event is raised after storing so handlers
        // read the new value.
        field = value;
        PropertyChanged?.Invoke(this, new(nameof(this.Title)));
      }
      get;
    }

    /// <summary>
    /// Gets or sets the description
    /// </summary>
    public object? Description {
      set {
        field = value;
        PropertyChanged?.Invoke(this, new(nameof(this.Description)));
      }
      get;
    } = null;

    /// <summary>
    /// Gets or sets the opacity of the header text.
    /// </summary>
    public double HeaderOpacity {
      set {
        field = value;
        PropertyChanged?.Invoke(this, new(nameof(this.HeaderOpacity)));
      }
      get;
    } = 1;

    /// <summary>
    /// Gets or sets the opacity of the description text.
    /// </summary>
    public double DescriptionOpacity {
      set {
        field = value;
        PropertyChanged?.Invoke(this, new(nameof(this.DescriptionOpacity)));
      }
      get;
    } = 1;

    #endregion

    #region Ctors and Dtors

    /// <summary>
    /// Creates a new instance of type <see cref="FlowTileControl"/>.
    /// </summary>
    public FlowTileControl() {
      InitializeComponent();
    }

    #endregion

    #region Events

    /// <inheritdoc />
    public new event PropertyChangedEventHandler? PropertyChanged;

    #endregion

  }
}
