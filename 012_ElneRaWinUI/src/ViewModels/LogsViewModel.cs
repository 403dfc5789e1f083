using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.WinUI.Services;

namespace ElneRa.WinUI.ViewModels;

public partial class LogsViewModel : ObservableObject
{
    [ObservableProperty]
    List<LogEntry>? logs;

    /// <summary>
    /// If GetLogsAsync throws, HideLoading is never reached and the loading indicator stays up.
    /// </summary>
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        Logs = await LoggerService.GetLogsAsync();
        AppControl.HideLoading();
    }
}
