namespace Brarovo.Framework.Common.XmlSerialization.DeserializationContexts
{
    /// <summary>
    /// Where a call's reader may look up the entities that it meets; the service clients pass none.
    /// </summary>
    public interface IDeserializationContext
    {
    }
}
