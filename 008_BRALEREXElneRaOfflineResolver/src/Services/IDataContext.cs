using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

using System.Net;

public interface IDataContext
{
    /// <summary>
    /// Settable, so a change in connection state decides which kind of client later getters return.
    /// </summary>
    bool IsOffline { get; set; }

    #region Api getters

    /// <summary>
    /// Gets an IUserManagementApi that treats the given HTTP status codes as allowed rather than as
    /// errors.
    /// </summary>
    IUserManagementApi UserManagementApi(params HttpStatusCode[] allowedStatuses);

    /// <summary>
    /// Gets an instance of the <see cref="IWorkFileImportApi"/>.
    /// </summary>
    /// <param name="allowedStatuses">The allowed http status codes.</param>
    IWorkFileImportApi WorkFileImportApi(params HttpStatusCode[] allowedStatuses);
    
    #endregion
}
