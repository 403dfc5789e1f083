/*
 * Code-behind for a scanning page. Once the page loads, it awaits the inherited view model's
 * InitializeAsync. One button shows the PenScan element and PenScan's cancel collapses it again,
 * while the page-level cancel navigates to SensorListPage.
 */
using ElneRa.WinUI.Views;
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Overview;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Hardware.Controls;
using System;

namespace ElneRa.WinUI.Views.CalbrationRod
{
    public sealed partial class ScanCalibrationRodPage : BasePageClass
    {
        public ScanCalibrationRodPage()
        {
            InitializeComponent();
            // Initialization runs from Loaded instead of the constructor because a constructor
            // cannot await the async call.
            this.Loaded += ScanCalibrationRodPage_Loaded;
        }

        private async void ScanCalibrationRodPage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.PenScan.Visibility = Visibility.Visible;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            AppControl.NavigateTo<SensorListPage>(null, true);
        }

        private void PenScan_Cancel(object sender, RoutedEventArgs e)
        {
            this.PenScan.Visibility = Visibility.Collapsed;
        }
    }
}
