/*
 * Code-behind for Test1Page; the constructor loads its XAML-defined content.
 */
using ElneRa.WinUI.ViewModels;

namespace ElneRa.WinUI.Views.Test;

public sealed partial class Test1Page : BasePageClass
{
    public Test1Page()
    {
        InitializeComponent();
    }
}
