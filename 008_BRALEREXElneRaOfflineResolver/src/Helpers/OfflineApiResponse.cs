/*
 * Adapts offline data tasks to the shape of online API calls. Wrap awaits a result and reports a
 * null one to a handler callback as NotFound or NoContent, unless that status was declared
 * allowed. The page helpers run Wrap and package the list as one complete page.
 * CreateNotSupportedOfflineException reports and returns the exception for unsupported operations.
 */
using BRALEREX.ElneRa.OfflineResolver.Exceptions;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Http.UserManagement;
using System.Net;

namespace BRALEREX.ElneRa.OfflineResolver.Helpers;

public class OfflineApiResponse
{
    /// <summary>
    /// Statuses the caller expects, which suppress the matching report.
    /// </summary>
    HttpStatusCode[] _allowedStatuses;
    /// <summary>
    /// A factory that returns the current handler, fetched at report time rather than stored.
    /// </summary>
    Func<Action<(Exception ex, HttpStatusCode status, string api, string details)>?>? _onException;
    string _apiName;

    public OfflineApiResponse(string apiName, HttpStatusCode[] allowedStatuses, Func<Action<(Exception ex, HttpStatusCode status, string api, string details)>?>? onException)
    {
        _apiName = apiName;
        _allowedStatuses = allowedStatuses;
        _onException = onException;
    }

    /// <summary>
    /// Reports only when the result is null, an identifier is given and a factory exists. NotFound
    /// takes precedence: with allowed statuses [NoContent] or [], NotFound is reported. With
    /// [NotFound], NoContent is reported, and with both allowed, nothing is. The result is returned
    /// unchanged either way.
    /// </summary>
    public async Task<T?> Wrap<T>(Task<T?> execTask, string identifier = null)
    {
        var result = await execTask.ConfigureAwait(false);
        var allowedNotFound = _allowedStatuses.Contains(HttpStatusCode.NotFound);
        var allowedNoContent = _allowedStatuses.Contains(HttpStatusCode.NoContent);
        if (result == null && !string.IsNullOrEmpty(identifier) && _onException != null)
        {
            // The factory may return null when nothing is subscribed, so each invoke is
            // null-conditional.
            var onException = _onException();
            if (!allowedNotFound)
            {
                onException?.Invoke((
                    new Exception(BRALEREX.ElneRa.Shared.Localization.Strings.common_not_found),
                    HttpStatusCode.NotFound,
                    _apiName,
                    String.Format(BRALEREX.ElneRa.Shared.Localization.Strings.offline_api_resource_not_found_x, identifier)
                    ));
            }
            else if (!allowedNoContent)
                onException?.Invoke((
                    new Exception(BRALEREX.ElneRa.Shared.Localization.Strings.common_no_content),
                    HttpStatusCode.NoContent,
                    _apiName,
                    String.Format(BRALEREX.ElneRa.Shared.Localization.Strings.offline_api_resource_no_content_x, identifier)));
        }

        return result;
    }

    /// <summary>
    /// Reports HttpStatusCode.NotImplemented and returns the exception for the caller to throw.
    /// Because it is constructed here, its message names CreateNotSupportedOfflineException.
    /// </summary>
    public NotSupportedOfflineException CreateNotSupportedOfflineException()
    {
        var exception = new NotSupportedOfflineException();
        var onException = this._onException?.Invoke();
        onException?.Invoke((exception, HttpStatusCode.NotImplemented, _apiName, exception.Message));
        return exception;
    }


    /// <summary>
    /// If the wrapped result is not an ICollection of BoltReadDto, Items is null. The page always
    /// claims to be page 1 of 1.
    /// </summary>
    public async Task<BoltReadDtoPageDto?> WrapToBoltReadPage<T>(Task<T?> execTask, string identifier = null)
    {
        var result = await Wrap(execTask, identifier).ConfigureAwait(false);
        var list = result as ICollection<BoltReadDto>;
        return await Task.Run(() => new BoltReadDtoPageDto
        {
            HasNextPage = false,
            HasPreviousPage = false,
            IsFirstPage = true,
            IsLastPage = true,
            PageNumber = 1,
            Items = list
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Same single-page packaging as the bolt page, applied to tenant users.
    /// </summary>
    public async Task<TenantUserReadDtoPageDto?> WrapToTenantUserReadPage<T>(Task<T?> execTask, string identifier = null)
    {
        var result = await Wrap(execTask, identifier).ConfigureAwait(false);
        var list = result as ICollection<TenantUserReadDto>;
        return await Task.Run(() => new TenantUserReadDtoPageDto
        {
            HasNextPage = false,
            HasPreviousPage = false,
            IsFirstPage = true,
            IsLastPage = true,
            PageNumber = 1,
            Items = list
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Same single-page packaging, applied to sensors.
    /// </summary>
    public async Task<SensorReadDtoPageDto?> WrapToSensorReadPage<T>(Task<T?> execTask, string identifier = null)
    {
        var result = await Wrap(execTask, identifier).ConfigureAwait(false);

        var list = result as ICollection<SensorReadDto>;
        return await Task.Run(() => new SensorReadDtoPageDto
        {
            HasNextPage = false,
            HasPreviousPage = false,
            IsFirstPage = true,
            IsLastPage = true,
            PageNumber = 1,
            Items = list
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Same single-page packaging, applied to calibration rods.
    /// </summary>
    public async Task<CalibrationRodReadDtoPageDto?> WrapToCalibrationRodReadPage<T>(Task<T?> execTask, string identifier = null)
    {
        var result = await Wrap(execTask, identifier).ConfigureAwait(false);
        var list = result as ICollection<CalibrationRodReadDto>;
        return await Task.Run(() => new CalibrationRodReadDtoPageDto
        {
            HasNextPage = false,
            HasPreviousPage = false,
            IsFirstPage = true,
            IsLastPage = true,
            PageNumber = 1,
            Items = list
        }).ConfigureAwait(false);
    }
}
