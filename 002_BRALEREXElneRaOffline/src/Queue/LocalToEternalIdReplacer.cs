/*
 * Replaces temporary ids, recognised by the LocalIdProvider prefix, with their registered external
 * ids in a queue item's URL and JSON body, changing the item in place. The URL is handled segment
 * by segment, while the body is parsed into a JsonNode tree and walked recursively through
 * HandleJsonNode, HandleObject, HandleArray and HandleValue. Every lookup goes through the shared
 * LocalIdRegistry, so a prefixed id with no registered mapping throws KeyNotFoundException from
 * its dictionary indexer.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using BRALEREX.ElneRa.Offline.LocalId;

namespace BRALEREX.ElneRa.Offline.Queue;

/// <summary>
/// Rewrites queue payloads so local temporary ids are replaced by external server ids.
/// </summary>
public class LocalToEternalIdReplacer
{
    private readonly LocalIdRegistry _localIdResolver;

    public LocalToEternalIdReplacer(LocalIdRegistry localIdResolver)
    {
        _localIdResolver = localIdResolver;
    }

    /// <summary>
    /// Rewrites local ids in the request URL before the HTTP request is sent.
    /// </summary>
    public void ResolveAllLocalIdsToExternalInUrl(OfflineRequestQueueItem queueItem)
    {
        if (!queueItem.Url.Contains(LocalIdProvider.LocalIdPrefix))
        {
            return;
        }

        // Only whole path segments are swapped: "orders/Local|x/items" becomes
        // "orders/<external>/items", and any segment containing the prefix is used whole as the
        // registry key.
        var urlSplit = queueItem.Url.Split("/");
        var newUrlSegments = new List<string>();

        foreach (var splititem in urlSplit)
        {
            if (splititem.Contains(LocalIdProvider.LocalIdPrefix))
            {
                var ext = _localIdResolver.GetExternal(splititem);
                newUrlSegments.Add(ext);

                continue;
            }

            newUrlSegments.Add(splititem);
        }

        queueItem.Url = string.Join("/", newUrlSegments);
    }

    /// <summary>
    /// Rewrites local ids inside the serialized JSON request body.
    /// </summary>
    public void ResolveAllLocalIdsToExternalInBody(OfflineRequestQueueItem queueItem)
    {
        // The substring check skips parsing and reserialising bodies that hold no local id, so
        // their formatting stays as stored.
        if (!queueItem.WriteDto.Contains(LocalIdProvider.LocalIdPrefix))
        {
            return;
        }

        var jsonNode = JsonSerializer.Deserialize<JsonNode>(queueItem.WriteDto);
        if (jsonNode == null)
        {
            return;
        }

        HandleJsonNode(jsonNode);

        // The edited tree is written back as compact JSON, replacing the stored body text.
        queueItem.WriteDto = jsonNode.ToJsonString();
    }

    public void HandleObject(JsonObject jsonObject)
    {
        // Children are replaced in place on their parent, so a snapshot of the pairs is
        // enumerated.
        foreach (var keyValuePair in jsonObject.ToList())
        {
            var objValue = keyValuePair.Value;

            HandleJsonNode(objValue);
        }
    }

    /// <summary>
    /// Objects and arrays recurse until leaf values are reached; null entries, such as JSON null
    /// members, are skipped.
    /// </summary>
    public void HandleJsonNode(JsonNode? jsonNode)
    {
        if (jsonNode == null)
        {
            return;
        }

        if (jsonNode is JsonObject jsonObj)
        {
            HandleObject(jsonObj);

            return;
        }

        if (jsonNode is JsonArray jsonArr)
        {
            HandleArray(jsonArr);

            return;
        }

        if (jsonNode is JsonValue jv)
        {
            HandleValue(jv);
        }
    }

    public void HandleArray(JsonArray jsonArray)
    {
        for (var i = 0; i < jsonArray.Count; i++)
        {
            var arrayItem = jsonArray[i];

            HandleJsonNode(arrayItem);
        }
    }

    public void HandleValue(JsonValue jv)
    {
        // Only string values are checked, and the entire string is used as the registry key, so a
        // string with text around the id would not be found; numbers and booleans are left
        // untouched.
        if (jv.GetValueKind() == JsonValueKind.String &&
            jv.TryGetValue(out string svValue) &&
            svValue.Contains(LocalIdProvider.LocalIdPrefix))
        {
            // ReplaceWith swaps the node in its parent's slot, so the array loop's count and
            // indexes stay valid.
            jv.ReplaceWith(_localIdResolver.GetExternal(svValue));
        }
    }
}
