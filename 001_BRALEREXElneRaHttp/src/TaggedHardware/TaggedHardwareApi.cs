/*
 * Wraps two GET endpoints that return paged bolt lists as BoltReadDtoPageDto: one scoped to a
 * tenant's manufactured bolts, one listing unassigned bolts with no tenant. Both methods follow
 * the same path: build the URL from _baseUrl, the route and every non-null filter, then call both
 * PrepareRequest overloads, send with the shared _httpClient and read the body only after checking
 * the status. A 200 response with a readable object is the only success; every other outcome
 * surfaces as an HttpApiException that carries the status, any body text and the merged headers.
 * Neither method disposes the shared client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.IO;
using System.Text;
using System.Globalization;

namespace BRALEREX.ElneRa.Http.TaggedHardware
{
    #pragma warning disable 8618

    public partial class TaggedHardwareApi : ITaggedHardwareApi
    {
        /// <summary>
        /// Lists bolts manufactured under one tenant, filtered by length ranges, diameter,
        /// material, type, archive state and audit timestamps, and paged with skip and take. Any
        /// null optional argument is left out of the query entirely rather than sent empty, so the
        /// server applies its own default for that filter. The result is never null: a 200 with a
        /// null body throws.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<BoltReadDtoPageDto> GetBoltsOfManufacturerV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        {
            // Only null is rejected, and it is rejected before any request is built or sent.
            if (tenantId == null)
                throw new ArgumentNullException("tenantId");

            // The client comes from a field shared by the whole instance. The flag stays false in
            // this method, so the client outlives the call and the finally block at the end never
            // disposes it.
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                // The request message is disposed when this using block ends, which happens after
                // the response has been fully handled or an exception has left the block.
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");
                    // Asks for JSON, which matches the deserialization done later by
                    // ReadObjectResponseAsync.
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    // No separator is inserted between the base and the tenant segment, so a base
                    // that carries a path must end with its own slash for the route to join
                    // correctly.
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    // Operation Path: "{tenantId}/tagged-hardware/v2/bolt/manufactured"
                    urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture)));
                    // The tenant id is escaped on its own, so a slash inside it becomes %2F and
                    // stays inside this one path segment instead of changing the route.
                    urlBuilder_.Append("/tagged-hardware/v2/bolt/manufactured");
                    // The question mark is always written, even when no filter follows. The trim
                    // after the last filter removes it again in that case.
                    urlBuilder_.Append('?');
                    // Each filter below follows one pattern: when the argument is non-null, append
                    // the escaped name, '=', the escaped value and a trailing '&'. The filters are
                    // appended in parameter order.
                    if (sortBy != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("SortBy")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ascending != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Ascending")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ascending, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthStart")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthStart, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthEnd")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthEnd, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // The ultrasonic end bound is written before the start bound because the code
                    // follows the parameter list here. The key names, not their order, identify
                    // each value.
                    if (ultrasonicLengthEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UltrasonicLengthEnd")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ultrasonicLengthEnd, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ultrasonicLengthStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UltrasonicLengthStart")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ultrasonicLengthStart, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Enum filters go through the same ConvertToString helper as the other scalar
                    // values, with the invariant culture.
                    if (boltDiameter != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("BoltDiameter")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(boltDiameter, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (material != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Material")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(material, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (boltType != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("BoltType")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(boltType, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (onlyArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("OnlyArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(onlyArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchivedAfter != null)
                    {
                        // Timestamps use the sortable "s" pattern yyyy-MM-ddTHH:mm:ss. It keeps
                        // the value's own wall-clock time but drops both the offset and the
                        // fractional seconds. For example, a value of 10:30:15.250 at +02:00 is
                        // sent as ...T10:30:15, with no offset, so two values for the same instant
                        // at different offsets produce different strings.
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Skip and take page through the results. They are sent as given, and this
                    // method does not check them for range or sign.
                    if (skip != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Skip")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(skip, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (take != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Take")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(take, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeMeasurements != null)
                    {
                        // Unlike the other keys, this one is written with a lowercase first
                        // letter, exactly as it appears here.
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeMeasurements")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeMeasurements, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Removes the last character, which is either the '&' after the final filter
                    // or the lone '?' when no filter was set. For example, with sortBy "name" and
                    // take 20 the builder ends in "?SortBy=name&Take=20&" and becomes
                    // "?SortBy=name&Take=20". With every filter null, only the route remains.
                    urlBuilder_.Length--;

                    // The builder overload runs before the string is made, so any change it makes
                    // to the builder ends up in the final URL.
                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute accepts a URL with no scheme when _baseUrl is empty.
                    // HttpClient then resolves such a relative URI against its own BaseAddress.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // This second hook runs after RequestUri is set, so it sees the final URI and
                    // can still adjust the request before it is sent.
                    PrepareRequest(client_, request_, url_);

                    // With ResponseHeadersRead, SendAsync returns as soon as the headers arrive,
                    // and the body is streamed later. The response must therefore stay undisposed
                    // until ReadObjectResponseAsync or ReadAsStringAsync has finished with it. The
                    // same cancellation token also covers those later reads.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    // The flag is set to true and never cleared here, so the finally block below
                    // always disposes the response.
                    var disposeResponse_ = true;
                    try
                    {
                        // Collects the message headers and the content headers into one
                        // case-preserving dictionary. It is passed both to the reader and to any
                        // exception, so callers can inspect headers either way.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            // Content headers are written second and replace any response header
                            // stored under the same key.
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // Only 200 counts as success. Any other code, including other 2xx codes
                        // such as 204, goes to the throwing branch.
                        if (status_ == 200)
                        {
                            // The reader returns both the deserialized object and the raw text.
                            // The text is kept so it can be attached to the exception when the
                            // object is missing.
                            var objectResponse_ = await ReadObjectResponseAsync<BoltReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A 200 whose body deserializes to null is treated as a failure, so
                            // callers never receive null from this method.
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
                            // On an unexpected status the body is read as plain text when content
                            // exists, so the server's error payload reaches the caller inside the
                            // exception.
                            var responseText_ = (response_.Content == null) ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // Runs on both the return path and the throw path, releasing the response
                        // stream once it has been read.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // The flag was never set to true, so the shared client is left open for later
                // calls.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <summary>
        /// Lists bolts not assigned to any tenant, using the same filters, paging and archive flags
        /// as the tenant-scoped call. There is no tenant argument, so nothing is validated up
        /// front, and a 200 with a null body still throws.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<BoltReadDtoPageDto> GetUnassignedBoltsGlobalV2Async(string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BoltDiameter? boltDiameter = null, Material? material = null, BoltType? boltType = null, int? skip = null, int? take = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        {

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    // As in the other method, no slash is added after the base, so the base must
                    // end in one when the route is meant to follow a path.
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    // Operation Path: "tagged-hardware/v2/bolt/unassigned"
                    urlBuilder_.Append("tagged-hardware/v2/bolt/unassigned");
                    urlBuilder_.Append('?');
                    if (sortBy != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("SortBy")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ascending != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Ascending")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ascending, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthStart")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthStart, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthEnd")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthEnd, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ultrasonicLengthEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UltrasonicLengthEnd")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ultrasonicLengthEnd, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ultrasonicLengthStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UltrasonicLengthStart")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ultrasonicLengthStart, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (boltDiameter != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("BoltDiameter")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(boltDiameter, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (material != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Material")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(material, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (boltType != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("BoltType")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(boltType, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Here skip and take come before the archive filters, following this method's
                    // own parameter order, so the query string order differs from the tenant
                    // method's for the same arguments.
                    if (skip != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Skip")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(skip, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (take != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Take")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(take, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (onlyArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("OnlyArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(onlyArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchivedAfter != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeMeasurements != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeMeasurements")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeMeasurements, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Drops the trailing '&', or the '?' when every filter was null, just as the
                    // tenant method does.
                    urlBuilder_.Length--;

                    // Same two-step hook sequence as above: first the builder, then the finished
                    // URL string after RequestUri is set.
                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    PrepareRequest(client_, request_, url_);

                    // The body is streamed after the headers arrive, so the response is kept alive
                    // until it has been read in the branches below.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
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
                        // Any status other than 200 throws, and a null object on a 200 also
                        // throws.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<BoltReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
                            // The error body text is read only when content exists and travels
                            // inside the exception together with the status and headers.
                            var responseText_ = (response_.Content == null) ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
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
                // The shared client is not disposed because the flag stays false.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

    }
}
