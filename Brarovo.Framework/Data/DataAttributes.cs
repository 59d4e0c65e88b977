using System;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Marks a data class (or enum) and gives the name it bears on the wire (see <see cref="EntitiesRegistryBase.AddType(Type)"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum, Inherited = false)]
    public sealed class DataClassAttribute : Attribute
    {
        public DataClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Marks a field of a data class that never holds null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotNullFieldAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a field of a data class whose initializer gives its value until the wire sets another.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HasDefaultValueAttribute : Attribute
    {
    }
}
