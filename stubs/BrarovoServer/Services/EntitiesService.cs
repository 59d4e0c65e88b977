/*
 * Stands in for the server's "entities" service, from which the clients' EntityManager fills its cache.
 */
using System.Collections.Generic;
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

        /// <summary>
        /// All the entities that the clients keep in their cache.
        /// </summary>
        public List<CachedEntity> GetAll()
        {
            return store.All<CachedEntity>().ToList();
        }
    }
}
