namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// The kind and version of a print model that a template was made for.
    /// </summary>
    public class BaseModelInfo
    {
        public BaseModelInfo()
        {
        }

        public BaseModelInfo(TemplateModelType type, int version)
        {
            Type = type;
            Version = version;
        }

        public TemplateModelType Type { get; set; }

        public int Version { get; set; }
    }
}
