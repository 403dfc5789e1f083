/*
 * Orders bolts by their assignment index. Null or empty input yields a new empty list rather than
 * null.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.OfflineResolver.Extensions;

public static class BoltExtensions
{
    public static ICollection<BoltReadDto> OrderByIndex(this ICollection<BoltReadDto> collection)
    {
        if (collection == null || !collection.Any())
        {
            return new List<BoltReadDto>();
        }

        var orderedList = new List<BoltReadDto>();
        // Bolts without an assignment sort as int.MaxValue, so they land after every assigned
        // bolt; for example, indexes 2, none, 0 give 0, 2, none.
        orderedList.AddRange(collection.OrderBy(b => b.Assignment?.Index ?? int.MaxValue));
        return orderedList;
    }
}
