/*
 * Installs an update package in one of two ways: staged for the next full launch, or applied now
 * with a progress dialog and then an application restart. ApplyAndRestartAsync shows the dialog
 * and registers for restart. It then starts a deployment that forces the target app to shut down,
 * feeding installer progress into the dialog through InlineProgress. If the deployment has not
 * finished within 30 seconds, the app restarts anyway. Otherwise the completion message shows for
 * 2 seconds before the restart.
 */
namespace BRALEREX.ElneRa.Communication.Services.Updates;

public sealed class MsixUpdateDeploymentCoordinator
{
    private static readonly TimeSpan CompletionDelay = TimeSpan.FromSeconds(2);
    private static readonly TimeSpan ShutdownFallbackDelay = TimeSpan.FromSeconds(30);

    private readonly IUpdatePackageInstaller _installer;
    private readonly IUpdateRestartManager _restartManager;
    private readonly IUpdateProgressDialogFactory _progressDialogFactory;
    /// <summary>
    /// Wait used for both timeouts; it defaults to Task.Delay and can be swapped for a faster one,
    /// for example in tests.
    /// </summary>
    private readonly Func<TimeSpan, Task> _delayAsync;

    public MsixUpdateDeploymentCoordinator(
        IUpdatePackageInstaller installer,
        IUpdateRestartManager restartManager,
        IUpdateProgressDialogFactory progressDialogFactory,
        Func<TimeSpan, Task>? delayAsync = null)
    {
        _installer = installer ?? throw new ArgumentNullException(nameof(installer));
        _restartManager = restartManager ?? throw new ArgumentNullException(nameof(restartManager));
        _progressDialogFactory = progressDialogFactory ?? throw new ArgumentNullException(nameof(progressDialogFactory));
        _delayAsync = delayAsync ?? Task.Delay;
    }

    /// <summary>
    /// Stages the package without shutting down the current process. The next full application launch
    /// uses the newly registered package.
    /// </summary>
    public Task StageAsync(Uri packageUri)
    {
        ArgumentNullException.ThrowIfNull(packageUri);

        return _installer.DeployAsync(
            packageUri,
            new UpdatePackageDeploymentOptions
            {
                DeferRegistrationWhenPackagesAreInUse = true,
            });
    }

    public async Task ApplyAndRestartAsync(
        Uri packageUri,
        string title,
        string preparingMessage,
        string completedMessage)
    {
        ArgumentNullException.ThrowIfNull(packageUri);
        ArgumentNullException.ThrowIfNull(title);
        ArgumentNullException.ThrowIfNull(preparingMessage);
        ArgumentNullException.ThrowIfNull(completedMessage);

        // The finally block calls Close on the dialog before the using statement disposes it.
        using var progressWindow = _progressDialogFactory.Create(title, preparingMessage);
        progressWindow.Show();

        // Registered before the deployment starts, so the registration is already in place if the
        // forced shutdown ends this process.
        _restartManager.RegisterForRestart();

        // Each installer progress report is written straight to the dialog's Value.
        var progress = new InlineProgress(value => progressWindow.Value = value);

        try
        {
            var deploymentTask = _installer.DeployAsync(
                packageUri,
                new UpdatePackageDeploymentOptions
                {
                    ForceTargetAppShutdown = true,
                },
                progress);

            // A task that has already completed skips the race. If the 30-second delay wins, the
            // app restarts without awaiting the deployment, which may still be running.
            if (!deploymentTask.IsCompleted
                && await Task.WhenAny(deploymentTask, _delayAsync(ShutdownFallbackDelay)) != deploymentTask)
            {
                _restartManager.RestartApplication();
                return;
            }

            // Rethrows any deployment failure, so the dialog closes through the finally and no
            // restart happens.
            await deploymentTask;

            progressWindow.Value = 100;
            progressWindow.Message = completedMessage;
            await _delayAsync(CompletionDelay);
            _restartManager.RestartApplication();
        }
        finally
        {
            progressWindow.Close();
        }
    }

    /// <summary>
    /// Calls the callback directly on the reporting thread, without capturing a synchronization
    /// context as Progress&lt;T&gt; does.
    /// </summary>
    private sealed class InlineProgress : IProgress<double>
    {
        private readonly Action<double> _report;

        public InlineProgress(Action<double> report)
        {
            _report = report ?? throw new ArgumentNullException(nameof(report));
        }

        public void Report(double value) => _report(value);
    }
}
