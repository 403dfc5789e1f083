using BRALEREX.ElneRa.Shared;

namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class HeaderControl {


    /// <summary>
    /// Gets the default <see cref="HeaderControl"/>.
    /// </summary>
    public static HeaderControl Default => field ??= new HeaderControl();
  }
}
