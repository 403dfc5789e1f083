/*
 * Installs an update package through Windows PackageManager and turns the WinRT deployment
 * operation into a Task. DeployAsync copies the three deployment options into AddPackageOptions
 * and starts AddPackageByUriAsync. AwaitDeploymentAsync forwards progress and completes the Task
 * when the operation reports its final status. Any final status other than Completed faults the
 * Task with UpdatePackageDeploymentException.
 */
using System;
using System.Threading.Tasks;
using BRALEREX.ElneRa.Communication.Services.Updates;
using Windows.ApplicationModel.Core;
using Windows.Management.Deployment;
using Windows.Foundation;

namespace ElneRa.WinUI.Services;

public sealed class WinRtUpdatePackageInstaller : IUpdatePackageInstaller
{
    private readonly Func<PackageManager> _packageManagerFactory;

    public WinRtUpdatePackageInstaller(Func<PackageManager>? packageManagerFactory = null)
    {
        // Without a factory, each DeployAsync call creates its own PackageManager.
        _packageManagerFactory = packageManagerFactory ?? (() => new PackageManager());
    }

    public Task DeployAsync(Uri packageUri, UpdatePackageDeploymentOptions options, IProgress<double>? progress = null)
    {
        ArgumentNullException.ThrowIfNull(packageUri, nameof(packageUri));
        ArgumentNullException.ThrowIfNull(options, nameof(options));

        var packageManager = _packageManagerFactory();
        var deploymentOperation = packageManager.AddPackageByUriAsync(
            packageUri,
            new AddPackageOptions
            {
                ForceUpdateFromAnyVersion = options.ForceUpdateFromAnyVersion,
                ForceTargetAppShutdown = options.ForceTargetAppShutdown,
                DeferRegistrationWhenPackagesAreInUse = options.DeferRegistrationWhenPackagesAreInUse
            });

        return AwaitDeploymentAsync(deploymentOperation, progress);
    }

    private static Task AwaitDeploymentAsync(
        IAsyncOperationWithProgress<DeploymentResult, DeploymentProgress> operation,
        IProgress<double>? progress)
    {
        // Continuations run asynchronously, so code awaiting the Task does not run inline on the
        // WinRT completion callback.
        var completionSource = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

        operation.Progress = (_, deploymentProgress) =>
        {
            // The percentage is passed through unscaled, so 45 percent is reported as 45.0, not
            // 0.45.
            progress?.Report(deploymentProgress.percentage);
        };

        // In WinRT, if the operation has already finished when Completed is assigned, the handler
        // is invoked at once, so an early finish is not lost.
        operation.Completed = (info, status) =>
        {
            try
            {
                switch (status)
                {
                    case AsyncStatus.Completed:
                        // The deployment result is discarded. Calling GetResults still lets any
                        // error it throws reach the catch below.
                        _ = info.GetResults();
                        completionSource.TrySetResult();
                        break;
                    case AsyncStatus.Error:
                        // The exception carries the status name and the text of the operation's
                        // error.
                        completionSource.TrySetException(new UpdatePackageDeploymentException(status.ToString(), info.ErrorCode.ToString()));
                        break;
                    case AsyncStatus.Canceled:
                    {
                        // Cancellation and any other status fail the Task with only the status
                        // name.
                        completionSource.TrySetException(new UpdatePackageDeploymentException(status.ToString()));
                        break;
                    }
                    default:
                        completionSource.TrySetException(new UpdatePackageDeploymentException(status.ToString()));
                        break;
                }
            }
            catch (Exception ex)
            {
                // TrySet is used so an exception after the Task has already been set does not
                // throw again.
                completionSource.TrySetException(ex);
            }
        };

        return completionSource.Task;
    }
}
