/*
 * Signals a failed update deployment and keeps its status and optional error code. A null, empty
 * or whitespace error code is left out of the message but is still stored.
 */
namespace BRALEREX.ElneRa.Communication.Services.Updates;

public sealed class UpdatePackageDeploymentException : Exception
{
    public UpdatePackageDeploymentException(string deploymentStatus, string? errorCode = null, Exception? innerException = null)
        : base(
            string.IsNullOrWhiteSpace(errorCode)
                ? $"Update deployment failed. Status: {deploymentStatus}"
                : $"Update deployment failed. Status: {deploymentStatus}. Error code: {errorCode}",
            innerException)
    {
        DeploymentStatus = deploymentStatus;
        ErrorCode = errorCode;
    }

    public string DeploymentStatus { get; }

    public string? ErrorCode { get; }
}
