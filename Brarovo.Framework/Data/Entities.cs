using System;
using System.Collections.Generic;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// The root of the entities that the server keeps.
    /// </summary>
    public abstract class PersistedEntity
    {
    }

    /// <summary>
    /// An entity with an id; two entities are equal when their ids are.
    /// </summary>
    public abstract class Entity : PersistedEntity
    {
        private Guid id;

        protected Entity()
        {
        }

        protected Entity(Guid id)
        {
            this.id = id;
        }

        public Guid Id
        {
            get { return id; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as Entity;
            return other != null && other.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return GetType().Name + " " + id;
        }
    }

    /// <summary>
    /// An entity that clients keep in their cache.
    /// </summary>
    public abstract class CachedEntity : Entity
    {
        protected CachedEntity()
        {
        }

        protected CachedEntity(Guid id)
            : base(id)
        {
        }
    }

    /// <summary>
    /// Passes an entity to a service by its whole value.
    /// </summary>
    public class ByValue<T>
    {
        private T value;

        protected ByValue()
        {
        }

        public ByValue(T value)
        {
            this.value = value;
        }

        public T Value
        {
            get { return value; }
        }
    }

    /// <summary>
    /// A list of entities.
    /// </summary>
    public class EntityList<T> : List<T>
    {
    }

    /// <summary>
    /// A value that travels as XML text.
    /// </summary>
    public class XmlAsValue
    {
    }

    /// <summary>
    /// One changed entity of an <see cref="EntitiesUpdate"/>.
    /// </summary>
    public class EntitiesUpdateItem
    {
        private CachedEntity entity;

        protected EntitiesUpdateItem()
        {
        }

        public EntitiesUpdateItem(CachedEntity entity)
        {
            this.entity = entity;
        }

        public CachedEntity Entity
        {
            get { return entity; }
        }
    }

    /// <summary>
    /// The entities that changed on the server since a revision.
    /// </summary>
    public class EntitiesUpdate
    {
        private int revision;
        private List<EntitiesUpdateItem> items = new List<EntitiesUpdateItem>();

        protected EntitiesUpdate()
        {
        }

        public EntitiesUpdate(int revision, IEnumerable<EntitiesUpdateItem> items)
        {
            this.revision = revision;
            this.items.AddRange(items);
        }

        /// <summary>
        /// The server's revision that the update brings the cache to.
        /// </summary>
        public int Revision
        {
            get { return revision; }
        }

        public List<EntitiesUpdateItem> Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// An entity that is marked deleted rather than removed.
    /// </summary>
    public interface IDeletable
    {
        bool Deleted { get; }
    }
}
