/*
 * Builds a cached page whose ViewModel is initialized each time the page is loaded into the visual
 * tree.
 */
using BRALEREX.ElneRa.Components.Controls;

namespace ElneRa.WinUI.Views.Bolt
{
    public sealed partial class AssignBoltCompletePage : BasePageClass
    {
        public AssignBoltCompletePage()
        {
            InitializeComponent();
            // Required keeps this same page instance across navigations, so its state persists and
            // Loaded fires again on each return, rerunning initialization.
            this.NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;
            this.Loaded += AssignBoltCompletePage_Loaded;
        }

        /// <summary>
        /// Invoked when this page is part of the visual tree
        /// </summary>
        private async void AssignBoltCompletePage_Loaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }
    }
}
