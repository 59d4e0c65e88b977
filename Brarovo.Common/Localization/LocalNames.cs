using System.Resources;
using Brarovo.Data;

namespace Brarovo.Common.Localization
{
    /// <summary>
    /// The names of values as the user reads them, from LocalNames.resx by "Type_VALUE"; a value that it
    /// doesn't name is shown as it is.
    /// </summary>
    public static class LocalNames
    {
        private static readonly ResourceManager names = new ResourceManager("Brarovo.Common.Localization.LocalNames", typeof(LocalNames).Assembly);

        public static string GetLocalName(this ExternalDocumentType value)
        {
            return Get("ExternalDocumentType", value);
        }

        public static string GetLocalName(this DocumentType value)
        {
            return Get("DocumentType", value);
        }

        public static string GetLocalShortName(this DocumentType value)
        {
            return Get("DocumentTypeShort", value);
        }

        public static string GetLocalName(this DBInfoParameter value)
        {
            return Get("DBInfoParameter", value);
        }

        public static string GetLocalName(this SystemEventType value)
        {
            return Get("SystemEventType", value);
        }

        private static string Get(string typeName, object value)
        {
            return names.GetString(typeName + "_" + value) ?? value.ToString();
        }
    }
}
