/*
 * Code-behind for a WinUI page that initializes its view model once the page has loaded and copies
 * the chosen radio button's position into the view model's upload mode.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Components.Models;
using ElneRa.WinUI.Views;

namespace ElneRa.WinUI.Views.Offline
{
    public sealed partial class ConfirmGoOnlinePage : BasePageClass
    {
        public ConfirmGoOnlinePage()
        {
            this.InitializeComponent();

            this.Loaded += ConfirmGoOnlinePage_Loaded;
        }

        private async void ConfirmGoOnlinePage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        private void RadioButtons_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            var radioButtons = sender as RadioButtons;
            
            // The zero-based SelectedIndex is stored as is, so the upload mode values follow the
            // order of the options in the markup.
            ViewModel.UploadMode = radioButtons.SelectedIndex;
        }
    }
}
