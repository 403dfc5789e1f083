/*
 * Loads the XAML-defined horizontal line; the constructor does nothing else.
 */
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class HorizontalLineControl : UserControl
{
    public HorizontalLineControl()
    {
        this.InitializeComponent();
    }
}
