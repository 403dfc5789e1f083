/*
 * Schema for OfflineRequestQueueItem documents: RequestId serves as the document id, and no
 * secondary indexes are defined for the queue collection.
 */
using LiteDB;
using BRALEREX.ElneRa.Offline.Queue;
using System.Linq.Expressions;

namespace BRALEREX.ElneRa.Database.Migrations
{
    public class OfflineRequestQueueItemMigration : CollectionSchemaMigration<OfflineRequestQueueItem>
    {
        protected override Expression<Func<OfflineRequestQueueItem, object>> DefineId() =>
            x => x.RequestId;

        protected override void DefineIndexes(ILiteCollection<OfflineRequestQueueItem> col)
        {
        }
    }
}
