/*
 * Declares the factory for online API clients, together with two events that carry an exception, a
 * status code, a method name and a JSON string. The tuple has the same shape as
 * OfflineUserManagementApi.OnException, so a single handler method can subscribe to all three.
 */
using System;
using BRALEREX.ElneRa.Http.Clients;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Http.WorkFileImport;

namespace BRALEREX.ElneRa.OfflineResolver.Services;

using System.Net;

public interface IHttpContextFacade
{
    event Action<(Exception Exception, HttpStatusCode Code, string Method, string Json)>? OnException;

    event Action<(Exception Exception, HttpStatusCode Code, string Method, string Json)>? OnRetry;

    #region Api createors

    /// <summary>
    /// This creator and the next two take a caching flag and a lifetime; the last two creators take
    /// only allowed statuses.
    /// </summary>
    IStructureApi CreateStructureApi(bool cacheResult, TimeSpan? cachedLifeTime, params HttpStatusCode[] allowedStatuses);

    IUserManagementApi CreateUserManagementApi(bool cacheResult, TimeSpan? cachedLifeTime, params HttpStatusCode[] allowedStatuses);

    ITaggedHardwareApi CreateProjectManagementApi(bool cacheResult, TimeSpan? cacheLifeTime, params HttpStatusCode[] allowedStatuses);

    IMsixUpdateServerApi CreateMsixUpdateServerApi(params HttpStatusCode[] allowedStatuses);

    IWorkFileImportApi CreateWorkFileImportApi(params HttpStatusCode[] allowedStatuses);

    #endregion
}
