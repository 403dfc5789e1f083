namespace ElneRa.WinUI.Views.Bolt
{
    public sealed partial class SelectBoltPage : global::ElneRa.WinUI.Views.BasePageClass
    {
        public SelectBoltPage()
        {
           this.InitializeComponent();
           this.Loaded += SelectBoltPage_Loaded;
        }

        private async void SelectBoltPage_Loaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        private void BoltDisplay_DetailsShownClick(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            ViewModel.BoltSelected((sender as global::BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto)!);
        }

        private void BoltDisplay_DetailsHiddenClick(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            ViewModel.BoltSelected(null);
        }
    }
}
