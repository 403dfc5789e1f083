/*
 * Holds a scanned tag string that raises change notifications whenever it is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BRALEREX.ElneRa.Hardware.ViewModels
{
    public partial class LanbeTraViewModel : ObservableObject
    {
        [ObservableProperty]
        public partial string? ScannedTag { get; set; }
    }
}
