namespace ElneRa.WinUI.Views.Offline
{
    /// <summary>
    /// OfflineActivityPage
    /// </summary>
    public sealed partial class OfflineActivityPage : BasePageClass
    {
        #region Constructors/destructors ----------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineActivityPage"/> class.
        /// </summary>
        public OfflineActivityPage()
        {
            this.InitializeComponent();
            // Loading is deferred to Loaded so the x:Bind bindings created by InitializeComponent
            // exist first.
            this.Loaded += this.OfflineActivityPage_Loaded;
        }

        #endregion

        #region Event handlers ------------------------------------------------------

        /// <summary>
        /// Called when the page is loaded.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event args.</param>
        private async void OfflineActivityPage_Loaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Loaded fires again each time the page re-enters the visual tree, so InitializeAsync
            // can run more than once per instance; as async void, an exception it throws is not
            // returned to any caller.
            await this.ViewModel.InitializeAsync();
        }

        #endregion
    }
}
