using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace BRALEREX.ElneRa.Components.Controls {
  public sealed partial class FlowTileControl {

  }
}
