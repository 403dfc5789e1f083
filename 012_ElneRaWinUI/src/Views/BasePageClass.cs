/*
 * Base page that returns its DataContext as the view model. On navigation, it copies each non-null
 * public instance property of the navigation parameter into the writable DataContext property with
 * the same name.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using BRALEREX.ElneRa.Communication.Interfaces;
using WinRT;

// The Blank Page item template is documented at https://go.microsoft.com/fwlink/?LinkId=234238

namespace ElneRa.WinUI.Views
{
    public partial class BasePageClass : Page, IBaseClass
    {
        public BasePageClass()
        {
            
        }

        public object GetViewModel()
        {
            return DataContext;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            
            // Copying is skipped when either side is null or the parameter is the DataContext
            // itself.
            if (e.Parameter != null && DataContext != null && e.Parameter != DataContext)
            {
                var paramType = e.Parameter.GetType();
                var contextType = DataContext.GetType();
                
                foreach (var prop in paramType.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                {
                    // Properties match by name only, so a value whose type cannot be assigned to
                    // the target makes SetValue throw.
                    var targetProp = contextType.GetProperty(prop.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    if (targetProp != null && targetProp.CanWrite)
                    {
                        var val = prop.GetValue(e.Parameter);
                        // Null values are skipped, so the parameter { Id = 5, Name = null } sets
                        // Id and leaves Name as it was.
                        if (val != null)
                        {
                            targetProp.SetValue(DataContext, val);
                        }
                    }
                }
            }
        }
    }
}
