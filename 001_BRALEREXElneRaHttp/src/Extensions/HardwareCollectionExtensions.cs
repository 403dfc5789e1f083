/*
 * Fills gaps in bolt assignment indexes: FindAvailableIndexes lists the free indexes, and
 * GetFullList inserts index-only placeholder bolts into interior gaps, then pads up to an optional
 * expected count capped at 1000.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Http.Extensions;

public static class HardwareCollectionExtensions
{
    public static ICollection<BoltReadDto> GetFullList(this ICollection<BoltReadDto> list, int? expectedNumberOfBolts = null)
    {
        if (expectedNumberOfBolts > 1000)
        {
            expectedNumberOfBolts = 1000;
        }

        List<BoltReadDto> bolts = list.ToList();
        IEnumerable<int> indexes = FindAvailableIndexes(list);

        // The last available index is one past the highest used index rather than a gap, so it is
        // dropped; used {0,2,3} gives {1,4}, and only 1 is inserted, at list position 1.
        foreach (var index in indexes.Take(indexes.Count() - 1))
        {
            bolts.Insert(index,
                new BoltReadDto
                {
                    Assignment = new AssignmentDto
                    {
                        Index = index
                    }
                });
        }

        if (expectedNumberOfBolts.HasValue && expectedNumberOfBolts.Value > bolts.Count)
        {
            // missing is computed once before the loop because bolts.Count grows; 3 bolts with an
            // expected 5 add indexes 3 and 4.
            for (int i = 0, missing = expectedNumberOfBolts.Value - bolts.Count; i < missing; i++)
            {
                var index = bolts.Count;
                bolts.Add(new BoltReadDto
                {
                    Assignment = new AssignmentDto
                    {
                        Index = index
                    }
                });
            }
        }

        return bolts;
    }

    public static IEnumerable<int> FindAvailableIndexes(this IEnumerable<BoltReadDto> bolts)
    {
        HashSet<int> used = bolts
            .Where(b => b.Assignment != null)
            .Select(b => b.Assignment!.Index)
            .ToHashSet();

        if (used.Count == 0)
        {
            return [0];
        }

        // Range ends at highest used + 1, so the result always ends with that free index.
        var max = used.Max() + 1;
        return Enumerable.Range(0, max + 1)
            .Where(i => !used.Contains(i));
    }

    public static IEnumerable<int> ConvertIndexesToNumbers(this IEnumerable<int> indexes)
    {
        return indexes.Select(x => x + 1);
    }
}
