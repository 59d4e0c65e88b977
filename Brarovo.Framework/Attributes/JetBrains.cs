using System;

namespace Brarovo.Framework.Attributes.JetBrains
{
    /// <summary>
    /// Marks a member that is used, though no code calls it by name (through reflection or an override).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
