/*
 * Flags for a single installer deployment; ForceUpdateFromAnyVersion is true unless set otherwise.
 */
namespace BRALEREX.ElneRa.Communication.Services.Updates;

public sealed class UpdatePackageDeploymentOptions
{
    public bool ForceTargetAppShutdown { get; init; }

    public bool DeferRegistrationWhenPackagesAreInUse { get; init; }

    public bool ForceUpdateFromAnyVersion { get; init; } = true;
}
