/*
 * Writes a value as one XML element and reads it back; the service transport (RemoteMethodCaller and
 * the server stand-in) carries its arguments and results this way.
 *
 *   <name t="wire type name">...</name>     t is the name that EntitiesRegistryBase gives the value's type
 *                                           (of its definition for a generic type), else "full name, assembly";
 *                                           an element without t is null.
 *   simple values (string, numbers, bool, char, Guid, DateTime, TimeSpan, enums): the text, in the
 *                                           invariant culture; DateTime and TimeSpan as XML Schema writes them.
 *   dictionaries: children <k> and <v> by turns; other collections: one child <i> per item.
 *   other objects: one child per instance field, base class fields first, named by the field.
 *                                           An object that stands again in the same value is written
 *                                           <name ref="n"/>: the n-th object (from 1) in document order.
 * A reader takes the type from t, and the arguments of a generic type from the type that it expects
 * (java.util.ArrayList read as ICollection<Guid> gives List<Guid>). Objects are made by their parameterless
 * constructor, public or not, so that field initializers run; a field with no element keeps its value.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Framework.Common.XmlSerialization
{
    public static class Serializer
    {
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> fields = new ConcurrentDictionary<Type, FieldInfo[]>();

        public static XElement ToXml(string name, object value)
        {
            return Write(name, value, new ObjectIDGenerator());
        }

        public static object FromXml(XElement element, Type type)
        {
            return element == null ? null : Read(element, type, new List<object>());
        }

        /// <summary>
        /// Reads a value from the text of the element that <see cref="ToXml"/> wrote; a text that can't be read
        /// throws when throwOnError, else gives the default of T.
        /// </summary>
        public static T Deserialize<T>(string xml, bool throwOnError)
        {
            try
            {
                return (T)FromXml(XElement.Parse(xml), typeof(T));
            }
            catch (Exception) when (!throwOnError)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The instance fields of a type, those of its base classes first; events are left out. Each type's
        /// fields are looked up once.
        /// </summary>
        public static IEnumerable<FieldInfo> Fields(Type type)
        {
            return type == typeof(object) || type == null
                ? Enumerable.Empty<FieldInfo>()
                : fields.GetOrAdd(type, t => Fields(t.BaseType).Concat(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))).ToArray());
        }

        /// <summary>
        /// Copies into the target the value of each field of the source that the target has under the same
        /// name with a type that takes the value; the target's other fields keep theirs.
        /// </summary>
        public static void FieldsCopy(object source, object target)
        {
            var targetFields = Fields(target.GetType()).GroupBy(f => f.Name).ToDictionary(g => g.Key, g => g.Last());
            foreach (var field in Fields(source.GetType()))
            {
                FieldInfo targetField;
                if (targetFields.TryGetValue(field.Name, out targetField) && targetField.FieldType.IsAssignableFrom(field.FieldType))
                    targetField.SetValue(target, field.GetValue(source));
            }
        }

        public static object CreateObject(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : FormatterServices.GetUninitializedObject(type);
        }

        public static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(Guid) || type == typeof(DateTime) || type == typeof(TimeSpan);
        }

        public static string ToText(object value)
        {
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            if (value is TimeSpan)
                return XmlConvert.ToString((TimeSpan)value);
            if (value is double || value is float)
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        public static object ParseText(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Guid))
                return new Guid(text);
            if (type == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(TimeSpan))
                return XmlConvert.ToTimeSpan(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The generic arguments of the given generic interface (IEnumerable&lt;&gt;, IDictionary&lt;,&gt;) as the type
        /// implements it, else objects.
        /// </summary>
        public static Type[] ArgumentsOf(Type type, Type genericInterface)
        {
            var found = new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
            return found != null
                ? found.GetGenericArguments()
                : Enumerable.Repeat(typeof(object), genericInterface.GetGenericArguments().Length).ToArray();
        }

        private static XElement Write(string name, object value, ObjectIDGenerator ids)
        {
            var element = new XElement(name);
            if (value == null)
                return element;
            var type = value.GetType();
            if (!type.IsValueType && !IsSimple(type) && !(value is IEnumerable))
            {
                bool first;
                var id = ids.GetId(value, out first);
                if (!first)
                {
                    element.SetAttributeValue("ref", id);
                    return element;
                }
            }
            element.SetAttributeValue("t", EntitiesRegistryBase.FindName(type) ?? type.FullName + ", " + type.Assembly.GetName().Name);
            if (IsSimple(type))
                element.Value = ToText(value);
            else if (value is IDictionary)
                foreach (DictionaryEntry entry in (IDictionary)value)
                    element.Add(Write("k", entry.Key, ids), Write("v", entry.Value, ids));
            else if (value is IEnumerable)
                foreach (var item in (IEnumerable)value)
                    element.Add(Write("i", item, ids));
            else
                foreach (var field in Fields(type))
                    element.Add(Write(XmlConvert.EncodeLocalName(field.Name), field.GetValue(value), ids));
            return element;
        }

        private static object Read(XElement element, Type expected, List<object> objects)
        {
            var reference = (string)element.Attribute("ref");
            if (reference != null)
                return objects[int.Parse(reference, CultureInfo.InvariantCulture) - 1];
            var typeName = (string)element.Attribute("t");
            if (typeName == null)
                return null;
            var type = ResolveType(typeName, Nullable.GetUnderlyingType(expected) ?? expected);
            if (IsSimple(type))
                return ParseText(element.Value, type);
            var value = CreateObject(type);
            if (value is IDictionary)
            {
                var arguments = ArgumentsOf(type, typeof(IDictionary<,>));
                var children = element.Elements().ToList();
                for (var i = 0; i + 1 < children.Count; i += 2)
                    ((IDictionary)value)[Read(children[i], arguments[0], objects)] = Read(children[i + 1], arguments[1], objects);
            }
            else if (value is IEnumerable)
            {
                var itemType = ArgumentsOf(type, typeof(IEnumerable<>))[0];
                var add = type.GetMethod("Add", new[] { itemType });
                foreach (var child in element.Elements())
                    add.Invoke(value, new[] { Read(child, itemType, objects) });
            }
            else
            {
                if (!type.IsValueType)
                    objects.Add(value);
                foreach (var field in Fields(type))
                {
                    var child = element.Element(XmlConvert.EncodeLocalName(field.Name));
                    if (child != null)
                        field.SetValue(value, Read(child, field.FieldType, objects));
                }
            }
            return value;
        }

        private static Type ResolveType(string name, Type expected)
        {
            var type = EntitiesRegistryBase.FindType(name) ?? Type.GetType(name, true);
            if (!type.IsGenericTypeDefinition)
                return type;
            if (expected.IsGenericType && expected.GetGenericTypeDefinition() == type)
                return expected;
            var arguments = type.GetGenericArguments().Length == 2
                ? ArgumentsOf(expected, typeof(IDictionary<,>))
                : ArgumentsOf(expected, typeof(IEnumerable<>));
            return type.MakeGenericType(arguments);
        }
    }
}
