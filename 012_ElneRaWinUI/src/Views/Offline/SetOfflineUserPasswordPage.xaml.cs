/*
 * Page code-behind for setting an offline user's password. Its constructor only builds the
 * XAML-defined content and attaches no handlers, so any behavior must come from markup or the base
 * page class.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using BRALEREX.ElneRa.Shared.Localization;

namespace ElneRa.WinUI.Views.Offline;

public sealed partial class SetOfflineUserPasswordPage : BasePageClass
{
    public SetOfflineUserPasswordPage() => InitializeComponent();
}
