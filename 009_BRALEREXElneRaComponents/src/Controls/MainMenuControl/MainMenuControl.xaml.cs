/*
 * Handles the side menu's buttons. Each click handler toggles the menu through the static
 * AppControl and then hands the action to a navigation or flow-start call on the same class, so
 * the control holds no state of its own beyond ShowAdminTools. The manuals link is the one handler
 * that works the other way round: it awaits the system launcher first and toggles the menu
 * afterwards, in a finally block.
 */
namespace BRALEREX.ElneRa.Components.Controls
{
    /// <summary>
    /// The side menu: navigation, the workflows, knowledge links and, for administrators, the
    /// register flows.
    /// </summary>
    public sealed partial class MainMenuControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// MainMenuControl
        /// </summary>
        public MainMenuControl()
        {
            // Loads the markup; the handlers below are reached only through Click wiring there,
            // since nothing in this class subscribes them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Built once and shared by every menu instance. A malformed string makes the Uri
        /// constructor throw when the type is first initialized, not when the link is clicked.
        /// </summary>
        private static readonly global::System.Uri ManualsTrainingUrl = new global::System.Uri(
            "https://helpdesk.example/hc/en-us/categories/35242559076114-Knowledge-Manuals-training");

        /// <summary>
        /// Gets or sets a value indicating whether admin tools (register flows) are visible.
        /// </summary>
        public bool ShowAdminTools
        {
            // Reads through the dependency property, so a binding in the host page updates it;
            // false, as registered below, until set.
            get { return (bool)GetValue(ShowAdminToolsProperty); }
            set { SetValue(ShowAdminToolsProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ShowAdminTools"/> dependency property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ShowAdminToolsProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(
                nameof(ShowAdminTools),
                typeof(bool),
                typeof(MainMenuControl),
                new global::Microsoft.UI.Xaml.PropertyMetadata(false));

        #region Event Handlers

        /// <summary>
        /// The menu button itself only toggles the side menu; with no action after it, the same
        /// button both opens and closes the menu.
        /// </summary>
        private void SideMenuIcon_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
        }

        private void RegisterSensor_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // The menu is toggled before the flow starts, the same order as every handler below
            // except the manuals link.
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartRegisterSensorFlow();
        }

        private void RegisterCalibrationRod_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartRegisterCalibrationRodFlow();
        }

        private void SensorList_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            // The page calls here pass true; MultiMax below is the one that passes null instead.
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToSensorListPage(true);
        }

        private void CalibrationRodList_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToCalibrationRodListPage(true);
        }

        private void ProjectList_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToProjectsPage(true);
        }

        private void ReplaceTag_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartReplaceTagFlow();
        }

        private void MultiMax_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            // Passes null where the other page calls pass true.
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToMultiMaxPage(null);
        }

        private void Fullscreen_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleFullscreen();
        }

        private void Settings_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToSettingsPage(true);
        }

        private void Dashboard_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToDashboardPage(true);
        }

        private void GoOffline_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartGoOfflineFlow();
        }

        private void AddProductionBatch_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartBoltBatchFlow();
        }

        private void AssignBolt_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartAssignBoltFlow();
        }

        private void MeasureBolt_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.StartMeasureBoltFlow();
        }

        private void LookupTag_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToLookupTagPage(true);
        }

        private void WorkFiles_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            BRALEREX.ElneRa.Communication.Helpers.AppControl.NavigateToWorkFileImportsPage(true);
        }

        /// <summary>
        /// This is async void, as a click handler must be, so an exception from the launch goes to
        /// the dispatcher rather than to a caller; the finally block still toggles the menu first.
        /// </summary>
        private async void ManualsTraining_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                // The bool result of the launch is discarded, so the handler behaves the same
                // whether or not an app opened the link. The menu is toggled only after the await
                // ends, unlike in the other handlers.
                _ = await Windows.System.Launcher.LaunchUriAsync(ManualsTrainingUrl);
            }
            finally
            {
                BRALEREX.ElneRa.Communication.Helpers.AppControl.ToggleSideMenu();
            }
        }

        #endregion
    }
}
