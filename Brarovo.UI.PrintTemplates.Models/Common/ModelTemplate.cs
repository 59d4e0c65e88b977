using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// The base of the print models: each public property of a model is one of its business objects.
    /// </summary>
    public abstract class ModelTemplate : IModelTemplate
    {
        protected ModelTemplate(TemplateModelType type)
        {
            Type = type;
            Version = 1;
        }

        public TemplateModelType Type { get; private set; }

        public int Version { get; private set; }

        public IDictionary<string, ModelBusinessObject> BusinessObjects
        {
            get
            {
                return GetType().GetProperties()
                    .Where(property => property.DeclaringType != typeof(ModelTemplate))
                    .ToDictionary(property => property.Name, property => new ModelBusinessObject(GetItemType(property.PropertyType), property.GetValue(this, null)));
            }
        }

        private static Type GetItemType(Type type)
        {
            return type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : type;
        }

        public override string ToString()
        {
            return Type.GetDescriptionAttr();
        }
    }
}
