/*
 * Registers the application for restart and performs the restart, as two separate calls.
 */
namespace BRALEREX.ElneRa.Communication.Services.Updates;

public interface IUpdateRestartManager
{
    void RegisterForRestart();
    void RestartApplication();
}
