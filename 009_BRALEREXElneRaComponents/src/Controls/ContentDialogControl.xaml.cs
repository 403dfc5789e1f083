using System.ComponentModel;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls {
/// <summary>
  /// A conntrol that contains a button which opens a dialog, when clicked.
  /// </summary>
  public sealed partial class ContentDialogControl : INotifyPropertyChanged {

    #region Fields

    /// <summary>
    /// Backing field so the setter can raise PropertyChanged; the other dialog properties are plain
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
        this.okText = value;
        // The field is stored before the event so handlers reading OkText see the new value.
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
    /// Gets or sets the content shown inside the dialog.
    /// </summary>
    public object? DialogContent { set; get; }

    /// <summary>
    /// Gets or sets whether the ok button is enabled.
    /// </summary>
    public bool OkEnabled { set; get; }

    /// <summary>
    /// Gets or sets the command invoked when ok is clicked.
    /// </summary>
    public ICommand? OkCommand { set; get; }

    /// <summary>
    /// Gets or sets the command invoked when cancel is clicked.
    /// </summary>
    public ICommand? CancelCommand { set; get; }

    #endregion

    #region Ctors and Dtors

    /// <summary>
    /// Creates a new instance of type <see cref="ContentDialogControl"/>.
    /// </summary>
    public ContentDialogControl() {
      InitializeComponent();
      // XamlRoot is usually still null inside the constructor, so it is set again once the dialog
      // loads.
      dialog.XamlRoot = this.XamlRoot;
      dialog.Loaded += (s, e) => dialog.XamlRoot = this.XamlRoot;
      // The control is its own DataContext, so bindings inside resolve against these properties,
      // not against a parent's context.
      DataContext = this;
    }

    #endregion

    #region events

    /// <inheritdoc />
    public new event PropertyChangedEventHandler? PropertyChanged;

    #endregion

  }
}
