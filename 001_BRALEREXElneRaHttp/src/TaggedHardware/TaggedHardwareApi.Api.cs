/*
 * Client-side calls for bolt records under a tenant: each builds an HTTP request by hand, sends it
 * through the shared _httpClient, and turns the reply into a DTO or an HttpApiException. Three
 * methods issue GET requests whose optional filters become query-string pairs, and
 * RegisterBoltV2Async sends a JSON body by POST. Every method runs the same sequence: check
 * tenantId, compose the URL from _baseUrl plus the escaped tenant and a fixed path, pass the URL
 * to PrepareRequest first as the builder and then as the finished string, send, gather the
 * headers, and branch on the status code. The client, base URL and serializer settings are class
 * state shared by all calls, while each request and response is created and disposed within a
 * single call.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Globalization;

#pragma warning disable
namespace BRALEREX.ElneRa.Http.TaggedHardware
{
    public partial class TaggedHardwareApi : ITaggedHardwareApi
    {
        /// <returns>Retrieves Unassigned Bolts of filtered search</returns>
        /// <exception cref="HttpApiException">A server side error occurred.</exception>
        public virtual async Task<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDtoPageDto> GetUnassignedBoltsV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter? boltDiameter = null, BRALEREX.ElneRa.Http.TaggedHardware.Material? material = null, BRALEREX.ElneRa.Http.TaggedHardware.BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        {
            // Only null is rejected; an empty tenantId passes and yields a URL of _baseUrl
            // followed directly by "/tagged-hardware/...". Because the method is async, the
            // ArgumentNullException is stored in the returned Task and surfaces when the caller
            // awaits it, not at the call itself.
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            // The client is the class's shared instance and disposeClient_ stays false, so the
            // finally block at the end leaves it open for later calls; setting the flag to true
            // would dispose the shared client after this single request.
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                // The request is disposed when this using block ends, which happens after the
                // inner finally has already disposed the response.
                using (var request_ = new HttpRequestMessage())
                {
                    request_.Method = new HttpMethod("GET");
                    // Only JSON is requested, matching the deserialization done in the 200 branch.
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    // _baseUrl is appended as it is and nothing is inserted between it and the
                    // tenant, so any separating slash has to come from _baseUrl itself; when it is
                    // empty, the URL is relative and starts with the tenant.
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    // EscapeDataString keeps the tenant inside one path segment: a tenantId of
                    // "a/b" is sent as "a%2Fb" rather than as two segments.
                    urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture))).Append("/tagged-hardware/v2/bolt/unassigned");
                    // The '?' is always written, and each filter below adds "Key=value&" only when
                    // it is non-null; the trimming step after the last filter cleans up whichever
                    // separator ends up last.
                    urlBuilder_.Append('?');
                    if (sortBy != null)
                    {
                        // Null omits the key entirely, but an empty string is still sent as
                        // "SortBy=". Escaping the value keeps characters such as '&', '=' or
                        // spaces from splitting the query.
                        urlBuilder_.Append(System.Uri.EscapeDataString("SortBy")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ascending != null)
                    {
                        // The invariant culture is handed to ConvertToString for every non-date
                        // value so that formatting does not follow the locale of the machine
                        // running the client.
                        urlBuilder_.Append(System.Uri.EscapeDataString("Ascending")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(ascending, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthStart != null)
                    {
                        // The length bounds are independent: either one, both or neither can be
                        // sent, and nothing here checks that the start does not exceed the end.
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthStart")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthStart, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (nominalLengthEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("NominalLengthEnd")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(nominalLengthEnd, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // The ultrasonic end bound is appended before the start bound; the pairs
                    // appear in the URL in the order of these blocks.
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
                        // Enum filters go through ConvertToString like the scalar values, so
                        // whatever text it produces for the enum member is what the server
                        // receives.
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
                        // IncludeArchived and OnlyArchived are sent independently of each other;
                        // nothing here prevents both from being set at once.
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (onlyArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("OnlyArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(onlyArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeArchivedAfter != null)
                    {
                        // Dates bypass ConvertToString and use the "s" pattern yyyy-MM-ddTHH:mm:ss
                        // taken from the value's own clock time, so the offset and fractions of a
                        // second are not sent, and two values with different offsets but the same
                        // clock reading produce identical text. The ':' characters are then
                        // escaped to %3A.
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        // The same "s" formatting applies to every created, updated and archived
                        // bound below, so each of them loses its offset in the same way.
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (skip != null)
                    {
                        // Skip and Take are passed on without any range check here, so zero or
                        // negative values reach the server unchanged.
                        urlBuilder_.Append(System.Uri.EscapeDataString("Skip")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(skip, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (take != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("Take")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(take, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (includeMeasurements != null)
                    {
                        // This key is written in lower case, unlike the other keys in this method;
                        // every key is sent exactly as spelled, so its casing must match what the
                        // server binds.
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeMeasurements")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeMeasurements, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Drops the final character: with only skip set to 10,
                    // "...unassigned?Skip=10&" becomes "...unassigned?Skip=10", and with no
                    // filters at all, "...unassigned?" becomes "...unassigned". This works because
                    // the '?' guarantees at least one character to remove.
                    urlBuilder_.Length--;

                    // The builder is handed over before ToString, so any edit PrepareRequest makes
                    // to it ends up in the URL that is actually sent.
                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute accepts both forms; a relative URL, produced when
                    // _baseUrl is empty, can only be sent if the HttpClient has a BaseAddress to
                    // resolve it against.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // The second hook runs after RequestUri is set and receives the final string,
                    // so changes made here go through the request object rather than the URL text.
                    PrepareRequest(client_, request_, url_);
                    // ResponseHeadersRead makes SendAsync return as soon as the headers arrive,
                    // leaving the body unread; the body is consumed below, before the response is
                    // disposed.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    // The flag is never cleared, so the finally block always disposes the
                    // response, both after a successful read and after an exception has been
                    // built.
                    var disposeResponse_ = true;
                    try
                    {
                        // Response headers are copied first and content headers second; because
                        // the indexer overwrites, a content header with the same name as a
                        // response header wins.
                        var headers_ = new Dictionary<string, IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // Only 200 counts as success; any other status, including other 2xx codes
                        // such as 204, falls into the else branch and throws.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A body that deserializes to null, for example a literal JSON null,
                            // is rejected as well, and the raw text is attached to the exception
                            // for inspection.
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
                            // For any unexpected status, the body is read as a string (null when
                            // there is no content) and carried in the exception together with the
                            // status and the merged headers.
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // This runs after the DTO has already been read, so returning
                        // objectResponse_.Object from inside the try does not depend on the
                        // response staying open.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // disposeClient_ is false, so the shared _httpClient survives this call.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <returns>Retrieves Bolts of filtered search</returns>
        /// <exception cref="HttpApiException">A server side error occurred.</exception>
        public virtual async Task<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDtoPageDto> GetAllBoltsV2Async(string tenantId, string sortBy = null, bool? ascending = null, double? nominalLengthStart = null, double? nominalLengthEnd = null, double? ultrasonicLengthEnd = null, double? ultrasonicLengthStart = null, BRALEREX.ElneRa.Http.TaggedHardware.BoltDiameter? boltDiameter = null, BRALEREX.ElneRa.Http.TaggedHardware.Material? material = null, BRALEREX.ElneRa.Http.TaggedHardware.BoltType? boltType = null, bool? includeArchived = null, bool? onlyArchived = null, System.DateTimeOffset? includeArchivedAfter = null, System.DateTimeOffset? createdAtStart = null, System.DateTimeOffset? createdAtEnd = null, System.DateTimeOffset? updatedAtStart = null, System.DateTimeOffset? updatedAtEnd = null, System.DateTimeOffset? archivedAtStart = null, System.DateTimeOffset? archivedAtEnd = null, int? skip = null, int? take = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        {
            // Takes the same parameters, encodes them the same way, and follows the same steps as
            // GetUnassignedBoltsV2Async; only the path differs, without the "/unassigned" suffix.
            // A filter added to or changed in one method has to be changed in the other as well to
            // keep the two searches aligned.
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new HttpRequestMessage())
                {
                    request_.Method = new HttpMethod("GET");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    // This path is also used by the POST in RegisterBoltV2Async, and the HTTP
                    // method is what separates a search from a registration.
                    urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture))).Append("/tagged-hardware/v2/bolt");
                    urlBuilder_.Append('?');
                    // The filter blocks below emit the same keys in the same order as in the
                    // unassigned search, so identical arguments produce identical query strings on
                    // the two paths.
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
                        // The "s" pattern again drops the offset, so callers who need a particular
                        // zone have to convert the value before passing it in.
                        urlBuilder_.Append(System.Uri.EscapeDataString("IncludeArchivedAfter")).Append('=').Append(System.Uri.EscapeDataString(includeArchivedAfter.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(createdAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (createdAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("CreatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(createdAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtStart")).Append('=').Append(System.Uri.EscapeDataString(updatedAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (updatedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("UpdatedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(updatedAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtStart != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtStart")).Append('=').Append(System.Uri.EscapeDataString(archivedAtStart.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (archivedAtEnd != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("ArchivedAtEnd")).Append('=').Append(System.Uri.EscapeDataString(archivedAtEnd.Value.ToString("s", CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Skip and Take are sent as plain integers and go to the server unchecked.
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
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeMeasurements")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeMeasurements, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // As in the unassigned search, this strips either the last '&' or, when no
                    // filter was set, the lone '?'.
                    urlBuilder_.Length--;

                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    PrepareRequest(client_, request_, url_);
                    // The token covers the send here and the body reads below; cancelling during
                    // either step ends the call with the token's exception instead of an
                    // HttpApiException.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new Dictionary<string, IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // A 200 with a non-null body is the only path that returns; every other
                        // outcome throws HttpApiException.
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDtoPageDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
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
                // The shared client stays open because the flag was never set.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <returns>Registers bolt to tenant</returns>
        /// <exception cref="HttpApiException">A server side error occurred.</exception>
        public virtual async Task<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto> RegisterBoltV2Async(string tenantId, BRALEREX.ElneRa.Http.TaggedHardware.BoltRegisterDto body = null, CancellationToken cancellationToken = default)
        {
            // body defaults to null, and System.Text.Json serializes a null reference as the JSON
            // literal null, so omitting it still sends a POST with that body.
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new HttpRequestMessage())
                {
                    // The body is serialized before the URL is built, so a serialization error
                    // with the class's JsonSerializerSettings throws before anything is sent.
                    var json_ = JsonSerializer.SerializeToUtf8Bytes(body, JsonSerializerSettings);
                    // The bytes are sent as one buffer with an explicit application/json content
                    // type; without that header the server would receive the body with no declared
                    // type.
                    var content_ = new System.Net.Http.ByteArrayContent(json_);
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_;
                    request_.Method = new HttpMethod("POST");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    // There is no query string here: no '?' is appended and no trimming follows,
                    // so adding a Length-- like the GET methods use would cut the path from "bolt"
                    // to "bol".
                    urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture))).Append("/tagged-hardware/v2/bolt");

                    // The hooks see the same builder and string sequence as in the GET methods,
                    // but here the request already carries its content.
                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    PrepareRequest(client_, request_, url_);
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new Dictionary<string, IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // Registration succeeds only on 201; a 200 or any other status is treated
                        // as unexpected and throws.
                        if (status_ == 201)
                        {
                            // The created bolt is read as a single BoltReadDto; an empty or null
                            // body after a 201 ends up in the null check below.
                            var objectResponse_ = await ReadObjectResponseAsync<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            // The thrown exception carries the server's body text, which is where
                            // any explanation of a rejected registration would appear.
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
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <returns>Retrieves Bolts by IDs</returns>
        /// <exception cref="HttpApiException">A server side error occurred.</exception>
        public virtual async Task<System.Collections.Generic.ICollection<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>> GetBoltsByIdsV2Async(string tenantId, bool? includeArchived = null, System.Collections.Generic.IEnumerable<string> ids = null, bool? includeMeasurements = null, CancellationToken cancellationToken = default)
        {
            // Fetches specific bolts by id. Unlike the search methods it takes no paging or
            // filters, and its includeArchived key is sent in lower case rather than PascalCase.
            if (tenantId == null)
                throw new System.ArgumentNullException("tenantId");

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new HttpRequestMessage())
                {
                    request_.Method = new HttpMethod("GET");
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
                    urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(tenantId, System.Globalization.CultureInfo.InvariantCulture))).Append("/tagged-hardware/v2/bolt/ids");
                    // The same '?' then trim pattern applies, so with every argument null the URL
                    // ends in "/bolt/ids" with no query.
                    urlBuilder_.Append('?');
                    if (includeArchived != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeArchived")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeArchived, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (ids != null)
                    {
                        // Each id becomes its own repeated "ids" key: ids {"a","b"} produces
                        // "ids=a&ids=b&". An empty sequence adds nothing, and the sequence is
                        // enumerated only once, here.
                        foreach (var item_ in ids) { urlBuilder_.Append(System.Uri.EscapeDataString("ids")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append('&'); }
                    }
                    if (includeMeasurements != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString("includeMeasurements")).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(includeMeasurements, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // With ids {"a"} and includeMeasurements true, the builder ends in
                    // "ids=a&includeMeasurements=...&" and this removes that last '&'.
                    urlBuilder_.Length--;

                    PrepareRequest(client_, request_, urlBuilder_);

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    PrepareRequest(client_, request_, url_);
                    // The whole id list travels in the URL, so a long list makes the request line
                    // grow in proportion to the number and length of the ids.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = new Dictionary<string, IEnumerable<string>>();
                        foreach (var item_ in response_.Headers)
                            headers_[item_.Key] = item_.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // Only 200 is accepted, as in the other GET methods.
                        if (status_ == 200)
                        {
                            // The result is read as a collection of BoltReadDto, and only a null
                            // result is rejected; the check does not look at how many items came
                            // back or whether every requested id is present.
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.ICollection<BRALEREX.ElneRa.Http.TaggedHardware.BoltReadDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new HttpApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        {
                            var responseText_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                            // As elsewhere, any other status throws with the body text and the
                            // headers attached.
                            throw new HttpApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // The response is disposed after the collection has been read or the
                        // exception has been built.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // The shared client is left open for the next call.
                if (disposeClient_)
                    client_.Dispose();
            }
        }
    }
}

#pragma warning restore  1573, 1591
#pragma warning restore 8073, 3016
#pragma warning restore 8603
