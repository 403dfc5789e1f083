using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Resources;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Components.Controls;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class MultiMaxControl : UserControl
    {
    }
}
