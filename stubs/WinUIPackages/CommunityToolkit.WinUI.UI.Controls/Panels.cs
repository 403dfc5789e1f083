// Stand-in, Linux build only, for the CommunityToolkit.WinUI.UI.Controls.Core and .Primitives packages:
// WrapPanel (with its StretchChild values) and AdaptiveGridView, as the project and its XamlTypeInfo name
// them. They lay out and draw nothing of their own.
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI.UI.Controls
{
    public class WrapPanel : Panel
    {
    }

    public enum StretchChild { None, Last }

    public class AdaptiveGridView : GridView
    {
    }
}
