// Stand-in for the Stimulsoft report dictionary (namespace Stimulsoft.Report.Dictionary): the business objects
// that a report's expressions may name, each with its data columns and child business objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        private readonly StiReport report;

        internal StiDictionary(StiReport report)
        {
            this.report = report;
            BusinessObjects = new StiBusinessObjectsCollection();
        }

        public StiBusinessObjectsCollection BusinessObjects { get; private set; }

        /// <summary>
        /// Describes each registered business object that the dictionary lacks, from the properties of its data
        /// (of a list's elements), down to the given number of levels.
        /// </summary>
        public void SynchronizeBusinessObjects(int maxLevel)
        {
            foreach (var data in report.BusinessObjectsStore.Where(data => BusinessObjects[data.Name] == null && data.BusinessObjectValue != null))
            {
                var businessObject = StiBusinessObject.FromType(data.Category, data.Name, data.Alias, StiBusinessObject.GetItemType(data.BusinessObjectValue.GetType()), maxLevel);
                if (businessObject != null)
                {
                    BusinessObjects.Add(businessObject);
                }
            }
        }

        internal XElement ToXml()
        {
            return new XElement("Dictionary", BusinessObjects.Select(businessObject => businessObject.ToXml()));
        }

        internal void FromXml(XElement xml)
        {
            BusinessObjects.Clear();
            BusinessObjects.AddRange(xml.Elements("BusinessObject").Select(StiBusinessObject.FromXml));
        }
    }

    public class StiBusinessObject
    {
        public StiBusinessObject(string category, string name, string alias, string key)
        {
            Category = category;
            Name = name;
            Alias = alias;
            Key = key;
            BusinessObjects = new StiBusinessObjectsCollection();
            Columns = new StiDataColumnsCollection();
        }

        public string Category { get; private set; }

        public string Name { get; private set; }

        public string Alias { get; private set; }

        public string Key { get; private set; }

        public StiBusinessObjectsCollection BusinessObjects { get; private set; }

        public StiDataColumnsCollection Columns { get; private set; }

        internal static Type GetItemType(Type type)
        {
            if (type == typeof(string))
            {
                return type;
            }
            var enumerable = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : type;
        }

        internal static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(byte[]);
        }

        internal static StiBusinessObject FromType(string category, string name, string alias, Type type, int level)
        {
            if (level <= 0 || IsSimple(type))
            {
                return null;
            }
            var businessObject = new StiBusinessObject(category, name, alias, Guid.NewGuid().ToString());
            foreach (var property in type.GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                if (IsSimple(property.PropertyType))
                {
                    businessObject.Columns.Add(new StiDataColumn(property.Name, property.Name, property.Name, property.PropertyType));
                }
                else
                {
                    var child = FromType(string.Empty, property.Name, property.Name, GetItemType(property.PropertyType), level - 1);
                    if (child != null)
                    {
                        businessObject.BusinessObjects.Add(child);
                    }
                }
            }
            return businessObject;
        }

        internal XElement ToXml()
        {
            return new XElement("BusinessObject",
                StiXml.Attribute("Category", Category),
                StiXml.Attribute("Name", Name),
                StiXml.Attribute("Alias", Alias),
                StiXml.Attribute("Key", Key),
                Columns.Select(column => column.ToXml()),
                BusinessObjects.Select(child => child.ToXml()));
        }

        internal static StiBusinessObject FromXml(XElement xml)
        {
            var businessObject = new StiBusinessObject((string)xml.Attribute("Category"), (string)xml.Attribute("Name"), (string)xml.Attribute("Alias"), (string)xml.Attribute("Key"));
            businessObject.Columns.AddRange(xml.Elements("Column").Select(StiDataColumn.FromXml));
            businessObject.BusinessObjects.AddRange(xml.Elements("BusinessObject").Select(FromXml));
            return businessObject;
        }
    }

    public class StiBusinessObjectsCollection : List<StiBusinessObject>
    {
        /// <summary>
        /// The business object of that name, or null.
        /// </summary>
        public StiBusinessObject this[string name]
        {
            get { return Find(businessObject => businessObject.Name == name); }
        }
    }

    public class StiDataColumn
    {
        public StiDataColumn(string nameInSource, string name, string alias, Type type)
        {
            NameInSource = nameInSource;
            Name = name;
            Alias = alias;
            Type = type;
        }

        public string NameInSource { get; private set; }

        public string Name { get; private set; }

        public string Alias { get; private set; }

        public Type Type { get; private set; }

        internal XElement ToXml()
        {
            return new XElement("Column",
                StiXml.Attribute("NameInSource", NameInSource),
                StiXml.Attribute("Name", Name),
                StiXml.Attribute("Alias", Alias),
                new XAttribute("Type", Type.AssemblyQualifiedName));
        }

        internal static StiDataColumn FromXml(XElement xml)
        {
            return new StiDataColumn((string)xml.Attribute("NameInSource"), (string)xml.Attribute("Name"), (string)xml.Attribute("Alias"),
                System.Type.GetType((string)xml.Attribute("Type"), false) ?? typeof(object));
        }
    }

    public class StiDataColumnsCollection : List<StiDataColumn>
    {
    }
}
