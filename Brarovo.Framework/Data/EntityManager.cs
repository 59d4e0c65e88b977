using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// The client's cache of the entities that the server keeps, read from the server's "entities" service
    /// when it is first asked.
    /// </summary>
    public class EntityManager
    {
        public static readonly EntityManager INSTANCE = new EntityManager();

        private readonly RemoteMethodCaller getAllCaller = new RemoteMethodCaller("entities", "getAll");
        private List<CachedEntity> entities;

        public IList<T> GetAll<T>()
        {
            if (entities == null)
            {
                entities = getAllCaller.CreateCall<List<CachedEntity>>().CallSync();
            }
            return entities.OfType<T>().ToList();
        }
    }
}
