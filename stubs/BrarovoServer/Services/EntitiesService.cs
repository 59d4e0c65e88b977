/*
 * Stands in for the server's "entities" service (client: Brarovo.Framework's EntityManager): the entities
 * that the clients cache, as they changed since a revision.
 */
using System.Linq;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("entities")]
    public class EntitiesService
    {
        private readonly EntityStore store;

        public EntitiesService(EntityStore store)
        {
            this.store = store;
        }

        public EntitiesUpdate GetEntitiesUpdate(int fromRevision)
        {
            return new EntitiesUpdate(store.Revision, store.All<CachedEntity>()
                .Where(entity => store.RevisionOf(entity.Id) > fromRevision)
                .Select(entity => new EntitiesUpdateItem(entity)));
        }
    }
}
