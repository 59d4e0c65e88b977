/*
 * Stands in for the product's server's database: its entities in memory, seeded from a plain data file.
 *
 * The data file (Seed.txt) holds one entity a line: its wire name (the [DataClass] name, registered by
 * EntitiesRegistryBase) or, for a class of Brarovo.Data that no registry names or one of the server's own
 * (namespace BrarovoServer), its class name; then
 * field=value pairs, all separated by ';'. Fields are named as the class
 * declares them (those of its base classes too, such as id). A field holding an entity takes that
 * entity's id; a list field takes ids separated by ','; any line may name entities of lines below it.
 * The server's own records (those of this program, namespace BrarovoServer) are named by their class name too.
 * A field of a type whose values are its static fields (ExternalDocumentType) takes the value's name.
 * A field of an object that the entity holds (not an entity) is named by its path: card.slip=7780000000011.
 * Fields left out keep their initial value. Lines "Setting; name=value" give the services settings.
 * Empty lines and lines starting with '#' are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Brarovo.Data;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace BrarovoServer
{
    public sealed class EntityStore
    {
        private readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();
        private readonly Dictionary<Guid, int> revisions = new Dictionary<Guid, int>();
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        private readonly List<string> events = new List<string>();

        /// <summary>
        /// Grows by one at each save; the data file's entities have revision 1.
        /// </summary>
        public int Revision { get; private set; }

        /// <summary>
        /// What the clients reported (for example that an order was viewed), oldest first.
        /// </summary>
        public IList<string> Events
        {
            get { return events; }
        }

        public IEnumerable<T> All<T>()
        {
            return entities.Values.OfType<T>();
        }

        public T Get<T>(Guid id) where T : Entity
        {
            Entity entity;
            return entities.TryGetValue(id, out entity) ? entity as T : null;
        }

        public void Save(Entity entity)
        {
            Revision++;
            entities[entity.Id] = entity;
            revisions[entity.Id] = Revision;
        }

        public void Remove(Guid id)
        {
            entities.Remove(id);
            revisions.Remove(id);
        }

        public int RevisionOf(Guid id)
        {
            return revisions[id];
        }

        public string Setting(string name)
        {
            string value;
            return settings.TryGetValue(name, out value) ? value : null;
        }

        public void SetSetting(string name, string value)
        {
            settings[name] = value;
        }

        public void AddEvent(string text)
        {
            Console.WriteLine("  event: " + text);
            events.Add(text);
        }

        public void Load(string path)
        {
            var links = new List<Action>();
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var cells = line.Split(';').Select(c => c.Trim()).ToList();
                var pairs = cells.Skip(1).Select(c => c.Split(new[] { '=' }, 2));
                if (cells[0] == "Setting")
                {
                    pairs.ToList().ForEach(pair => settings[pair[0]] = pair[1]);
                    continue;
                }
                var type = EntitiesRegistryBase.FindType(cells[0]) ?? typeof(DeliveryOrder).Assembly.GetType("Brarovo.Data." + cells[0])
                    ?? typeof(EntityStore).Assembly.GetType("BrarovoServer." + cells[0]);
                if (type == null)
                {
                    throw new InvalidDataException("Unknown entity type " + cells[0] + " in " + path);
                }
                var entity = (Entity)Serializer.CreateObject(type);
                foreach (var pair in pairs)
                {
                    // A field of an object that the entity holds is named by its path (card.slip).
                    object target = entity;
                    var names = pair[0].Split('.');
                    var field = Serializer.Fields(type).First(f => f.Name == names[0]);
                    for (var i = 1; i < names.Length; i++)
                    {
                        var inner = field.GetValue(target) ?? Serializer.CreateObject(field.FieldType);
                        field.SetValue(target, inner);
                        target = inner;
                        field = Serializer.Fields(inner.GetType()).First(f => f.Name == names[i]);
                    }
                    var text = pair[1];
                    var staticValue = field.FieldType.GetField(text, BindingFlags.Public | BindingFlags.Static);
                    if (Serializer.IsSimple(Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType))
                        field.SetValue(target, Serializer.ParseText(text, field.FieldType));
                    else if (staticValue != null)
                        field.SetValue(target, staticValue.GetValue(null));
                    else
                        links.Add(() => Link(target, field, text));
                }
                entities[entity.Id] = entity;
                revisions[entity.Id] = 1;
            }
            links.ForEach(link => link());
            Revision = 1;
        }

        private void Link(object entity, FieldInfo field, string ids)
        {
            if (!typeof(IEnumerable).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(entity, entities[new Guid(ids)]);
                return;
            }
            var list = field.GetValue(entity)
                ?? Activator.CreateInstance(typeof(List<>).MakeGenericType(Serializer.ArgumentsOf(field.FieldType, typeof(IEnumerable<>))));
            var add = list.GetType().GetMethod("Add");
            foreach (var id in ids.Split(','))
            {
                add.Invoke(list, new object[] { entities[new Guid(id.Trim())] });
            }
            field.SetValue(entity, list);
        }
    }
}
