using System;
using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// A print model: the business objects that a template of its kind is filled with.
    /// </summary>
    public interface IModelTemplate
    {
        TemplateModelType Type { get; }

        int Version { get; }

        /// <summary>
        /// The business objects by name: for a list, the type of its elements.
        /// </summary>
        IDictionary<string, ModelBusinessObject> BusinessObjects { get; }
    }

    /// <summary>
    /// A business object of a print model: its type and its data.
    /// </summary>
    public class ModelBusinessObject
    {
        public ModelBusinessObject(Type type, object value)
        {
            Type = type;
            Value = value;
        }

        public Type Type { get; private set; }

        public object Value { get; private set; }
    }
}
