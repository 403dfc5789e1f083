/*
 * Sends the device requests of a tagged-hardware HTTP API through the class's shared _httpClient
 * and turns each reply into a typed result or an exception. Each method first checks its required
 * ids. It then builds the URL in a StringBuilder from _baseUrl, escaped path segments and, for the
 * two list calls, optional query pairs, and calls PrepareRequest once with the builder and once
 * with the finished string before sending. Replies are read headers-first, and the response and
 * content headers are merged into one dictionary that goes into every exception thrown. One
 * success code per call returns the deserialized body, 404 raises an
 * HttpApiException<ProblemDetails>, and any other status raises an HttpApiException carrying the
 * raw body text.
 */
namespace BRALEREX.ElneRa.Http.TaggedHardware
{
    /// <summary>
    /// The tagged hardware module.
    /// </summary>
    public partial class TaggedHardwareApi : ITaggedHardwareApi
    {
        /// <summary>
        /// Gets all the devices available for the requester.
        /// </summary>
        /// <param name="sortBy">
        /// The sort-by property name.
        /// </param>
        /// <param name="ascending">
        /// Flag to sort the results in ascending or descending order.
        /// </param>
        /// <param name="skip">
        /// The number of results to skip (for paged results).
        /// </param>
        /// <param name="take">
        /// The maximum number of results (for paged results).
        /// </param>
        /// <param name="includeArchived">
        /// Flag to include archived devices.
        /// </param>
        /// <param name="onlyArchived">
        /// Flag to return archived devices only.
        /// </param>
        /// <param name="includeArchivedAfter">
        /// Include archived devices with an Archived date after this one.
        /// </param>
        /// <param name="createdAtStart">
        /// Filters the results, keeping devices created on or after this date.
        /// </param>
        /// <param name="createdAtEnd">
        /// Filters the results, keeping devices created on or before this date.
        /// </param>
        /// <param name="updatedAtStart">
        /// Filters the results, keeping devices updated on or after this date.
        /// </param>
        /// <param name="updatedAtEnd">
        /// Filters the results, keeping devices updated on or before this date.
        /// </param>
        /// <param name="archivedAtStart">
        /// Filters the results, keeping devices archived on or after this date.
        /// </param>
        /// <param name="archivedAtEnd">
        /// Filters the results, keeping devices archived on or before this date.
        /// </param>
        /// <returns>
        /// A page of devices.
        /// </returns>
        /// <exception cref="HttpApiException"> A server side error occurred.
        /// <exception cref="BRALEREX.ElneRa.Http.TaggedHardware.HttpApiException{ProblemDetails}">404</exception>
        /// </exception>
        public virtual async System.Threading.Tasks.Task<DeviceReadDtoPageDto> GetAllDevicesV2Async(string sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every filter is optional and only the non-null ones are sent, so a call with no
            // arguments requests the bare device path with no query and leaves paging and sorting
            // to the server. The shared client is copied into a local so the finally block below
            // works on the same instance the request used.
            var httpClient_ = _httpClient;
            // This flag stays false for the whole call, so the outer finally never disposes
            // _httpClient and the client remains usable by later calls on this instance.
            var disposeHttpClient_ = false;
            try
            {
                // The using block disposes the request message, and the content attached to it,
                // when the method returns or throws.
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");
                    // JSON is asked for because both the success branch and the 404 branch below
                    // deserialize the body into objects.
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = new System.Text.StringBuilder();
                    // A null or empty _baseUrl leaves the URL relative; the RelativeOrAbsolute Uri
                    // below accepts that, and HttpClient then resolves it against its BaseAddress.
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    // The base and the path are joined as they are, with no separator added, so a
                    // base ending in "/api/" gives ".../api/tagged-hardware/v2/device".
                    url_.Append("tagged-hardware/v2/device");
                    // The '?' is written even when no filter follows; the Length-- below removes
                    // it again in that case.
                    url_.Append('?');
                    if (sortBy != null)
                    {
                        // Each present parameter is written as escaped name, '=', escaped value
                        // and a trailing '&'. EscapeDataString stops characters in sortBy from
                        // splitting or ending the pair, so "a b&c" is sent as "a%20b%26c".
                        url_.Append(System.Uri.EscapeDataString("SortBy")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // ascending, skip and take go through ConvertToString with the invariant
                    // culture, like sortBy. A null value is left out entirely rather than sent as
                    // an empty pair.
                    if (ascending != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Ascending")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ascending, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (skip != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Skip")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(skip, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (take != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Take")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(take, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // includeArchived and onlyArchived are sent independently of each other; the
                    // client does not check that they agree and leaves any combination to the
                    // server.
                    if (includeArchived != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("IncludeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (onlyArchived != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("OnlyArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(onlyArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchivedAfter != null)
                    {
                        // Dates use the "s" sortable pattern yyyy-MM-ddTHH:mm:ss. It writes the
                        // value's own clock time with no offset and no fractional seconds, and
                        // EscapeDataString then turns each ':' into %3A.
                        url_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        // createdAt, updatedAt and archivedAt each form an optional Start/End
                        // pair. Either end can be sent alone, which gives an open-ended range.
                        url_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // This drops the last character: the trailing '&' of the final pair, or the
                    // lone '?' when no pair was added. With sortBy "Name" and take 10, the builder
                    // holds "...device?SortBy=Name&Take=10&" and ends as
                    // "...device?SortBy=Name&Take=10".
                    url_.Length--;

                    // PrepareRequest runs twice, on either side of setting RequestUri: first with
                    // the still-editable builder, then with the final string once the URI is fixed
                    // on the request.
                    PrepareRequest(httpClient_, request_, url_);
                    // The string is taken after the first PrepareRequest call, so whatever the
                    // builder holds at that point becomes the request URI.
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    PrepareRequest(httpClient_, request_, url);

                    // ResponseHeadersRead returns as soon as the headers arrive and leaves the
                    // body unread, so the response has to be disposed even on paths that never
                    // read it. The cancellationToken covers the send and is also passed to the
                    // body reads below.
                    var response_ = await httpClient_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    // This flag is set to true and never cleared in this method, so every exit
                    // from the try below disposes the response.
                    var disposeResponse_ = true;
                    try
                    {
                        // Response and content headers are gathered under one key set. A name
                        // present in both keeps the content header's values, because the second
                        // loop overwrites by key.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        // Content or its header collection can be absent; in that case only the
                        // response headers are gathered.
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        // The status is cast to int so that codes with no named HttpStatusCode
                        // member still compare and print as plain numbers.
                        var status_ = (int)response_.StatusCode;
                        // Only 200 counts as success. Other 2xx codes, such as 204, fall through
                        // to the last branch and throw.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<DeviceReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A body that yields no object is treated as an error, so callers
                            // never receive a null page. The exception keeps the raw text for
                            // diagnosis.
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            // Returning from inside the try still runs the finally, so the
                            // response is disposed after its body has been read into the object.
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404 body is read as ProblemDetails. When that yields no object,
                            // the plain HttpApiException above is thrown and the typed one is not.
                            var objectResponse_ = await ReadObjectResponseAsync<ProblemDetails>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            // The parsed ProblemDetails travels in the exception together with the
                            // raw text and headers, so a caller can inspect the server's error
                            // fields.
                            throw new HttpApiException<ProblemDetails>("Not Found", status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // For any other status the whole body is read as text; with no
                            // Content, the exception carries null text instead.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            // The message embeds the number, so a 500 reply gives "The HTTP status
                            // code of the response was not expected (500)."
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // The condition is false on every path, so this branch does not run and
                // _httpClient outlives the call.
                if (disposeHttpClient_)
                    httpClient_.Dispose();
            }
        }

        /// <summary>
        /// Gets all the devices available for the requester by tenant id.
        /// </summary>
        /// <param name="sortBy">
        /// The sort-by property name.
        /// </param>
        /// <param name="ascending">
        /// Flag to sort the results in ascending or descending order.
        /// </param>
        /// <param name="skip">
        /// The number of results to skip (for paged results).
        /// </param>
        /// <param name="take">
        /// The maximum number of results (for paged results).
        /// </param>
        /// <param name="includeArchived">
        /// Flag to include archived devices.
        /// </param>
        /// <param name="onlyArchived">
        /// Flag to return archived devices only.
        /// </param>
        /// <param name="includeArchivedAfter">
        /// Include archived devices with an Archived date after this one.
        /// </param>
        /// <param name="createdAtStart">
        /// Filters the results, keeping devices created on or after this date.
        /// </param>
        /// <param name="createdAtEnd">
        /// Filters the results, keeping devices created on or before this date.
        /// </param>
        /// <param name="updatedAtStart">
        /// Filters the results, keeping devices updated on or after this date.
        /// </param>
        /// <param name="updatedAtEnd">
        /// Filters the results, keeping devices updated on or before this date.
        /// </param>
        /// <param name="archivedAtStart">
        /// Filters the results, keeping devices archived on or after this date.
        /// </param>
        /// <param name="archivedAtEnd">
        /// Filters the results, keeping devices archived on or before this date.
        /// </param>
        /// <returns>
        /// A page of devices.
        /// </returns>
        /// <exception cref="HttpApiException"> A server side error occurred.
        /// <exception cref="BRALEREX.ElneRa.Http.TaggedHardware.HttpApiException{ProblemDetails}">404</exception>
        /// </exception>
        public virtual async System.Threading.Tasks.Task<DeviceReadDtoPageDto> GetAllByOrganizationUsageV2Async(string tenantId, string sortBy = null, bool? ascending = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // tenantId is checked before any request work. Null throws ArgumentNullException,
            // while an empty string passes and gives a path that begins with "/tagged-hardware".
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            // The flow matches GetAllDevicesV2Async, except that the tenant id becomes the first
            // path segment, so the same filters apply to that tenant's devices.
            var httpClient_ = _httpClient;
            var disposeHttpClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    // The tenant id is escaped as a single segment, so a '/' or '?' in it becomes
                    // %2F or %3F instead of changing the route. With a base ending in '/' and
                    // tenant "t1", the URL becomes ".../t1/tagged-hardware/v2/device".
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture)));
                    url_.Append("/tagged-hardware/v2/device");
                    // As in the list call above, this '?' is removed again when no query pair
                    // follows it.
                    url_.Append('?');
                    if (sortBy != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("SortBy")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ascending != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Ascending")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ascending, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // skip and take page the result independently; either can be sent without the
                    // other.
                    if (skip != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Skip")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(skip, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (take != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("Take")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(take, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchived != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("IncludeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (onlyArchived != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("OnlyArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(onlyArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchivedAfter != null)
                    {
                        // This uses the same offset-free "s" pattern as every other date filter in
                        // both list methods.
                        url_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        url_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // With only skip set to 20, the builder holds "...device?Skip=20&" and this
                    // leaves "...device?Skip=20".
                    url_.Length--;

                    // The same two-step PrepareRequest sequence runs here, once with the builder
                    // and once with the final string.
                    PrepareRequest(httpClient_, request_, url_);
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    PrepareRequest(httpClient_, request_, url);

                    // The body stays on the connection until it is read or the finally disposes
                    // the response.
                    var response_ = await httpClient_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        // The merged header dictionary is built before the status check so that it
                        // is available to every exception below.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // 200 returns a DeviceReadDtoPageDto for the tenant. A missing object is
                        // rejected, as in the method above.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<DeviceReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404 here, parsed as ProblemDetails, surfaces as the typed Not
                            // Found exception.
                            var objectResponse_ = await ReadObjectResponseAsync<ProblemDetails>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            throw new HttpApiException<ProblemDetails>("Not Found", status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Unlisted codes carry the body text, or null when there is no
                            // Content, inside the thrown HttpApiException.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // This stays false, so the shared client is left open.
                if (disposeHttpClient_)
                    httpClient_.Dispose();
            }
        }

        /// <summary>
        /// Registers a new device. A tag is generated for the new device. For this operation to be accepted, it must be invoked using mTLS. It is not intended to be used manually with a user's access token.
        /// </summary>
        /// <param name="body">Minimal device content to self register a device.</param>
        /// <returns>
        /// Successfully created, result in the response body.
        /// </returns>
        /// <exception cref="HttpApiException"> A server side error occurred.
        /// <exception cref="BRALEREX.ElneRa.Http.TaggedHardware.HttpApiException{ProblemDetails}">404</exception>
        /// </exception>
        public virtual async System.Threading.Tasks.Task<DeviceReadDto> CreateDeviceV2Async(string tenantId, DeviceSelfRegisterDto body = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The null check runs before the body is serialized, so a null tenantId fails without
            // any serialization or network work.
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var httpClient_ = _httpClient;
            var disposeHttpClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // The body is serialized with the class's JsonSerializerSettings options. A
                    // null body is written as the JSON literal null and is still sent.
                    var json_ = System.Text.Json.JsonSerializer.Serialize(body, JsonSerializerSettings);
                    // The JSON is sent as UTF-8 bytes. ByteArrayContent sets no content type of
                    // its own, which is why the next line adds one.
                    var content_ = new System.Net.Http.ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json_));
                    // The content type is plain application/json, with no charset parameter.
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_;
                    // This POSTs to the tenant's device collection, the same path that
                    // GetAllByOrganizationUsageV2Async reads, but without a query string.
                    request_.Method = new System.Net.Http.HttpMethod("POST");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture)));
                    // No '?' is written for this call, so nothing needs trimming before the URI is
                    // built.
                    url_.Append("/tagged-hardware/v2/device");

                    PrepareRequest(httpClient_, request_, url_);
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    PrepareRequest(httpClient_, request_, url);

                    // The created device's JSON is read from this response only after its status
                    // has been checked.
                    var response_ = await httpClient_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // Only 201 counts as success here. A 200 reply falls through to the last
                        // branch and throws with its body text.
                        if (status_ == 201)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<DeviceReadDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            // The returned DeviceReadDto is the device as the server stored it,
                            // including any tag the server generated.
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404 on create is reported like the list calls: ProblemDetails in a
                            // typed exception, or a plain one if parsing yields nothing.
                            var objectResponse_ = await ReadObjectResponseAsync<ProblemDetails>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            throw new HttpApiException<ProblemDetails>("Not Found", status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Every other status, including any 2xx other than 201, reaches this
                            // branch.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                if (disposeHttpClient_)
                    httpClient_.Dispose();
            }
        }

        /// <summary>
        /// This operation is used to selectively update the firmware, hardware and BOM versions for a device. If the device doesn't have its versions set, this operation should be used at least once, to define an initial set of version information. Missing values in the process won't override existing values.
        /// </summary>
        /// <param name="body">The new version information.</param>
        /// <returns>
        /// Successfully updated, result in the response body.
        /// </returns>
        /// <exception cref="HttpApiException"> A server side error occurred.
        /// <exception cref="BRALEREX.ElneRa.Http.TaggedHardware.HttpApiException{ProblemDetails}">404</exception>
        /// </exception>
        public virtual async System.Threading.Tasks.Task<DeviceReadDto> UpdateVersionsV2Async(string deviceId, string tenantId, DeviceVersionPatchDto body = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // deviceId is checked first, so when both ids are null the exception names deviceId.
            if (deviceId == null)
                throw new System.ArgumentNullException("deviceId");

            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var httpClient_ = _httpClient;
            var disposeHttpClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // The version patch is serialized in the same way as the create body; a null
                    // body is sent as the JSON literal null.
                    var json_ = System.Text.Json.JsonSerializer.Serialize(body, JsonSerializerSettings);
                    var content_ = new System.Net.Http.ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json_));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_;
                    // HttpMethod compares by its method string, so this instance matches the
                    // standard PATCH verb.
                    request_.Method = new System.Net.Http.HttpMethod("PATCH");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    // The URL takes the form
                    // {tenantId}/tagged-hardware/v2/device/{deviceId}/version, with each id
                    // escaped separately. Tenant "t1" and device "d/7" give
                    // "t1/tagged-hardware/v2/device/d%2F7/version".
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture)));
                    url_.Append("/tagged-hardware/v2/device/");
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(deviceId, System.Globalization.CultureInfo.InvariantCulture)));
                    url_.Append("/version");

                    // PrepareRequest is called with the builder before the URI is fixed, then with
                    // the final string after RequestUri is set.
                    PrepareRequest(httpClient_, request_, url_);
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    PrepareRequest(httpClient_, request_, url);

                    // The response is disposed by the finally below whether the call returns or
                    // throws.
                    var response_ = await httpClient_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // 200 carries the device with its updated version fields, deserialized as
                        // a DeviceReadDto.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<DeviceReadDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404, for an unknown tenant or device path, is read as
                            // ProblemDetails.
                            var objectResponse_ = await ReadObjectResponseAsync<ProblemDetails>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            throw new HttpApiException<ProblemDetails>("Not Found", status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Any status other than 200 or 404 is reported with the raw body text
                            // and the status number in the message.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // The flag is false, so the shared client is not disposed.
                if (disposeHttpClient_)
                    httpClient_.Dispose();
            }
        }

        /// <summary>
        /// Archives a device.
        /// </summary>
        /// <returns>
        /// Successfully archived, result in the response body.
        /// </returns>
        /// <exception cref="HttpApiException"> A server side error occurred.
        /// <exception cref="BRALEREX.ElneRa.Http.TaggedHardware.HttpApiException{ProblemDetails}">404</exception>
        /// </exception>
        public virtual async System.Threading.Tasks.Task<DeviceReadDto> ArchiveDeviceV2Async(string deviceId, string tenantId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Both ids are checked before the request is built, deviceId first.
            if (deviceId == null)
                throw new System.ArgumentNullException("deviceId");

            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var httpClient_ = _httpClient;
            var disposeHttpClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // An empty body is sent with an application/json content type, to which
                    // StringContent adds charset=utf-8, rather than sending no content at all. The
                    // device is identified only by the URL.
                    var content_ = new System.Net.Http.StringContent(string.Empty, System.Text.Encoding.UTF8, "application/json");
                    request_.Content = content_;
                    request_.Method = new System.Net.Http.HttpMethod("POST");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    // The URL takes the form
                    // {tenantId}/tagged-hardware/v2/device/{deviceId}/archive, with both ids
                    // escaped as single segments.
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture)));
                    url_.Append("/tagged-hardware/v2/device/");
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(deviceId, System.Globalization.CultureInfo.InvariantCulture)));
                    url_.Append("/archive");

                    // The same two PrepareRequest calls run here, on either side of setting
                    // RequestUri.
                    PrepareRequest(httpClient_, request_, url_);
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    PrepareRequest(httpClient_, request_, url);

                    // The response is read headers-first, and the finally below disposes it.
                    var response_ = await httpClient_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // 200 returns the device's state after archiving.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<DeviceReadDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // As in the other calls, a 404 is parsed as ProblemDetails and thrown
                            // as the typed exception when an object results.
                            var objectResponse_ = await ReadObjectResponseAsync<ProblemDetails>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            throw new HttpApiException<ProblemDetails>("Not Found", status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Any other status throws an HttpApiException with the body text.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // This stays false in every path, so the client outlives the call.
                if (disposeHttpClient_)
                    httpClient_.Dispose();
            }
        }
    }
}
