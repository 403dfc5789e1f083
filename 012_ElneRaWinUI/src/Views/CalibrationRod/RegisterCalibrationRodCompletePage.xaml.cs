/*
 * Code-behind for a completion page whose only behaviour is to await the inherited view model's
 * InitializeAsync when the page raises Loaded.
 */
using ElneRa.WinUI.Views;
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using BRALEREX.ElneRa.Communication.Helpers;

namespace ElneRa.WinUI.Views.CalibrationRod
{
    public sealed partial class RegisterCalibrationRodCompletePage : BasePageClass
    {
        public RegisterCalibrationRodCompletePage()
        {
            InitializeComponent();
            // InitializeAsync is awaited from the Loaded handler because a constructor cannot
            // await.
            this.Loaded += RegisterCalibrationRodCompletePage_Loaded;
        }

        private async void RegisterCalibrationRodCompletePage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }
    }
}
