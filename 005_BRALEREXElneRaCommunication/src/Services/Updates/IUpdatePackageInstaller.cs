/*
 * Deploys an update package from a URI with the given options, optionally reporting progress as a
 * double.
 */
using System;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Communication.Services.Updates;

public interface IUpdatePackageInstaller
{
    Task DeployAsync(
        Uri packageUri,
        UpdatePackageDeploymentOptions options,
        IProgress<double>? progress = null);
}
