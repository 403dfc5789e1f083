namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class ContentDialogControl {

  }
}
