/*
 * Login page code-behind that initializes its view model after the page loads and passes the
 * MultiMax button click to AppControl for navigation.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Helpers;
using System;
using WinRT;

namespace ElneRa.WinUI.Views.Shared
{
    public sealed partial class AuthLoginPage : BasePageClass
    {
        public AuthLoginPage()
        {
            this.InitializeComponent();
            // Initialization runs on Loaded, after the page joins the visual tree, not in the
            // constructor.
            this.Loaded += AuthLoginPage_Loaded;
        }
        private async void AuthLoginPage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }



        private void MultiMax_Click(object sender, RoutedEventArgs e)
        {
             AppControl.NavigateToMultiMaxPage();
        }
    }
}
