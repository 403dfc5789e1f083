/*
 * Code-behind that only loads the control's XAML-defined content.
 */
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class ColorVariantsControl : UserControl
{
    public ColorVariantsControl()
    {
        this.InitializeComponent();
    }
}
