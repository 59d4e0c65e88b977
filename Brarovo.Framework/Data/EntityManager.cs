using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common.XmlSerialization;

namespace Brarovo.Framework.Data
{
    public enum EntityEventType
    {
        INSERT,
        UPDATE,
        DELETE
    }

    public delegate void EntityEventHandler(CachedEntity entity, EntityEventType eventType);

    /// <summary>
    /// The client's cache of the server's entities, filled from the server's "entities" service when it is
    /// first asked. Refresh asks the server for what changed since the cache's revision and takes it in,
    /// raising EntityChanged for each entity. The program may set INSTANCE to a manager of its own kind.
    /// </summary>
    public class EntityManager
    {
        private readonly Dictionary<Guid, CachedEntity> entities = new Dictionary<Guid, CachedEntity>();
        private readonly RemoteMethodCaller getEntitiesUpdateCaller;
        private bool loaded;

        public EntityManager()
        {
            getEntitiesUpdateCaller = new RemoteMethodCaller("entities", "getEntitiesUpdate");
            getEntitiesUpdateCaller.AddArg("fromRevision", typeof(int));
        }

        private static EntityManager instance = new EntityManager();

        public static EntityManager INSTANCE
        {
            get { return instance; }
            set { instance = value; }
        }

        public event EntityEventHandler EntityChanged;

        /// <summary>
        /// The server's revision that the cache holds.
        /// </summary>
        public int Revision { get; protected set; }

        public T Get<T>(Guid id) where T : class
        {
            EnsureLoaded();
            lock (entities)
            {
                CachedEntity entity;
                return entities.TryGetValue(id, out entity) ? entity as T : null;
            }
        }

        public List<T> GetAll<T>()
        {
            EnsureLoaded();
            lock (entities)
            {
                return entities.Values.OfType<T>().ToList();
            }
        }

        /// <summary>
        /// The only entity of its type (such as the settings of the whole restaurant), or null.
        /// </summary>
        public T GetSingleton<T>() where T : class
        {
            return GetAll<T>().FirstOrDefault();
        }

        public List<T> GetAllNotDeleted<T>(Func<T, bool> predicate = null)
        {
            return GetAll<T>().Where(entity => !(entity is IDeletable && ((IDeletable)entity).Deleted) && (predicate == null || predicate(entity))).ToList();
        }

        private void EnsureLoaded()
        {
            if (!loaded)
                Refresh();
        }

        public void Refresh()
        {
            var update = getEntitiesUpdateCaller.CreateCall<EntitiesUpdate>(Revision).CallSync();
            if (update.Revision < Revision)
            {
                // The server's data is older than the cache: it was replaced, so all of it is read again.
                lock (entities)
                {
                    entities.Clear();
                    Revision = 0;
                }
                update = getEntitiesUpdateCaller.CreateCall<EntitiesUpdate>(0).CallSync();
            }
            loaded = true;
            Update(update);
        }

        public virtual void Update(EntitiesUpdate update)
        {
            var changes = new List<KeyValuePair<CachedEntity, EntityEventType>>();
            lock (entities)
            {
                foreach (var item in update.Items)
                {
                    // A known entity takes the new state in place, so that whoever holds it sees the change.
                    CachedEntity known;
                    if (entities.TryGetValue(item.Entity.Id, out known) && known.GetType() == item.Entity.GetType())
                    {
                        Serializer.FieldsCopy(item.Entity, known);
                        changes.Add(new KeyValuePair<CachedEntity, EntityEventType>(known, EntityEventType.UPDATE));
                        continue;
                    }
                    entities[item.Entity.Id] = item.Entity;
                    changes.Add(new KeyValuePair<CachedEntity, EntityEventType>(item.Entity, known != null ? EntityEventType.UPDATE : EntityEventType.INSERT));
                }
                Revision = Math.Max(Revision, update.Revision);
            }
            foreach (var change in changes)
            {
                if (EntityChanged != null)
                    EntityChanged(change.Key, change.Value);
            }
        }
    }
}
