using CommunityToolkit.Mvvm.Threading;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Resources;
using Microsoft.UI.Xaml.Shapes;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Components.Graph;
using BRALEREX.ElneRa.Hardware.ViewModel.Controls;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    public sealed partial class MultiMaxControl : UserControl
    {
    }
}
