using System.ComponentModel;

namespace BRALEREX.ElneRa.Components.Controls {
  /// <summary>
  /// A conntrol that contains a button which opens a dialog, when clicked.
  /// </summary>
  public sealed partial class DialogControl : INotifyPropertyChanged {

    #region Fields

    /// <summary>
    /// Backing field so the setter can raise PropertyChanged; Title and Message are plain
    /// auto-properties and raise no notification.
    /// </summary>
    private string? cancelText;

    private string? okText;

    #endregion

    #region Dependency Porperties

    /// <summary>
    /// Gets or sets the OkText
    /// </summary>
    public string? OkText {
      set {
        // The field is stored before the event so handlers reading OkText see the new value.
        this.okText = value;
        PropertyChanged?.Invoke(this, new(nameof(this.OkText)));
      }
      get => this.okText;
    }

    /// <summary>
    /// Gets or sets the CancelText
    /// </summary>
    public string? CancelText {
      set {
        this.cancelText = value;
        PropertyChanged?.Invoke(this, new(nameof(this.CancelText)));
      }
      get => this.cancelText;
    }

    /// <summary>
    /// Gets or sets the title of the dialog.
    /// </summary>
    public string? Title { set; get; }

    /// <summary>
    /// Gets or sets the message of the dialog.
    /// </summary>
    public string? Message { set; get; }

    #endregion

    #region Ctors and Dtors

    /// <summary>
    /// Creates a new instance of type <see cref="DialogControl"/>.
    /// </summary>
    public DialogControl() {
      InitializeComponent();
      // XamlRoot is usually still null inside the constructor, so it is set again once the dialog
      // loads.
      dialog.XamlRoot = this.XamlRoot;
      // Reassigned on every Loaded, so a dialog re-entering the tree picks up the current root.
      dialog.Loaded += (s, e) => dialog.XamlRoot = this.XamlRoot;
    }

    #endregion

    #region events

    /// <inheritdoc />
    public new event PropertyChangedEventHandler? PropertyChanged;

    #endregion

  }
}
