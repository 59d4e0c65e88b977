using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// The names that types bear on the wire, both ways. A generic type is registered by its definition
    /// (List&lt;&gt;), and its arguments come from the type that the reader expects. The first name given to a
    /// type, and the first type given to a name, stand; adding a pair again changes nothing.
    /// </summary>
    public class EntitiesRegistryBase
    {
        private static readonly ConcurrentDictionary<Type, string> names = new ConcurrentDictionary<Type, string>();
        private static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        public static void AddType(Type type, string name)
        {
            names.TryAdd(type, name);
            types.TryAdd(name, type);
        }

        /// <summary>
        /// Adds a type under the name of its <see cref="DataClassAttribute"/>, else under its own name.
        /// </summary>
        public static void AddType(Type type)
        {
            var dataClass = (DataClassAttribute)type.GetCustomAttributes(typeof(DataClassAttribute), false).FirstOrDefault();
            AddType(type, dataClass != null ? dataClass.Name : type.Name);
        }

        /// <summary>
        /// The wire name of a type (of its generic definition for a generic type), or null.
        /// </summary>
        public static string FindName(Type type)
        {
            string name;
            return names.TryGetValue(type.IsGenericType ? type.GetGenericTypeDefinition() : type, out name) ? name : null;
        }

        /// <summary>
        /// The type registered under a wire name, or null.
        /// </summary>
        public static Type FindType(string name)
        {
            Type type;
            return types.TryGetValue(name, out type) ? type : null;
        }
    }
}
