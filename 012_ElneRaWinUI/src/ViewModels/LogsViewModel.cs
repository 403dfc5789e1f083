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
    /// HideLoading is always reached, so the loading indicator is removed even if GetLogsAsync throws.
    /// </summary>
    public async Task InitializeAsync()
    {
        await AppControl.ShowLoadingAsync();
        try
        {
            Logs = await LoggerService.GetLogsAsync();
        }
        finally
        {
            AppControl.HideLoading();
        }
    }
}
