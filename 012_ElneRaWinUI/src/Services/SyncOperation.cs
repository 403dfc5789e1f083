/*
 * Observable entry in OperationManager's list, and its plain Reference property is matched by
 * object identity in GetByReference.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ElneRa.WinUI.Services;

public partial class SyncOperation : ObservableObject
{
    [ObservableProperty]
    private string _Title;

    [ObservableProperty]
    private string _Type;

    [ObservableProperty]
    private string? _Status;

    [ObservableProperty]
    private string? _Description;

    public object Reference { get; set; }
}
