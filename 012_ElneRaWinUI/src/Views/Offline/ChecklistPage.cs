/*
 * Shows a checklist page that initializes its view model once the page has loaded, and keeps the
 * view model's AllIsChecked flag in step with the check boxes in the CheckBoxes panel.
 */
using ElneRa.WinUI.ViewModels;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using System.Linq;

namespace ElneRa.WinUI.Views.Offline
{
    public sealed partial class ChecklistPage : BasePageClass
    {
        public ChecklistPage()
        {
            this.InitializeComponent();

            Loaded += ChecklistPage_Loaded;
        }

        private async void ChecklistPage_Loaded(object sender, RoutedEventArgs e)
        {
            await ViewModel.InitializeAsync();
        }

        /// <summary>
        /// An indeterminate (null) box counts as unchecked, and an empty panel yields true.
        /// </summary>
        private void CheckBox_Changed(object sender, RoutedEventArgs e)
        {
            // Prüft, ob alle Checkboxen aktiv sind
            ViewModel.AllIsChecked = CheckBoxes.Children
                            .OfType<CheckBox>()
                            .All(cb => cb.IsChecked == true);
        }
    }
}
