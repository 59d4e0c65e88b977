/*
 * Turns a set of template models into a Stimulsoft report whose data dictionary describes their
 * business objects, and later fills saved templates with live model data. Create sets up an A4,
 * millimetre-based report and calls CreateData, which groups business object names across models.
 * A name used by one model keeps that model's type; a name shared by several gets a
 * runtime-emitted type holding the union of their properties. CreateBusinessObject then walks each
 * type's public properties recursively into columns and child objects. FillReports and
 * RegisterData load a packed template and register object instances by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using Brarovo.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplateCreator : ITemplateCreator
    {
        /// <summary>
        /// Depth budget for CreateBusinessObject and SynchronizeBusinessObjects. With 7, a root
        /// object and at most six nested levels below it are described, and deeper classes are
        /// dropped.
        /// </summary>
        private const int MaxRecursionLevel = 7;

        /// <summary>
        /// Expects the new report to already hold a page at index 0, which gets a name and A4
        /// paper.
        /// </summary>
        void InitReport(string name, StiReport report)
        {
            report.EngineVersion = StiEngineVersion.EngineV2;
            report.ReportName = name;
            report.ReportAlias = name;
            report.ReportUnit = StiReportUnitType.Millimeters;
            report.ScriptLanguage = StiReportLanguageType.CSharp;
            report.Pages[0].Name = "Page 1";
            report.Pages[0].PaperSize = PaperKind.A4;
        }

        /// <summary>
        /// Returns null for a null or empty model list. Otherwise it returns a new report whose
        /// dictionary is filled by CreateData, which returns true for any non-null list.
        /// </summary>
        public StiReport Create(string name, List<IModelTemplate> models)
        {
            if (models == null || !models.Any())
                return null;

            var newReport = new StiReport();
            InitReport(name, newReport);
            if (!CreateData(newReport, models))
                return null;
            
            return newReport;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the type has no public instance
        /// properties, so CreateBusinessObject can skip such types.
        /// </summary>
        IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            return properties.Length == 0 ? null : properties;
        }

        /// <summary>
        /// True means the property becomes a nested business object. That holds only for
        /// non-generic classes other than string and byte[]; value types, including nullable ones,
        /// become columns.
        /// </summary>
        bool HasChildren(Type type)
        {
            if (!type.IsClass)
                return false;
            if (type.IsGenericType)
                return false;
            if (type == typeof(string))
                return false;
            if (type == typeof(byte[]))
                return false;
            return true;
        }

        /// <summary>
        /// First DescriptionAttribute declared directly on the member, without searching inherited
        /// ones, or null when there is none.
        /// </summary>
        string GetDescriptionValue(MemberInfo info)
        {
            var attributes = (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length == 0 ? null : attributes[0].Description;
        }

        /// <summary>
        /// Returns null once level reaches zero or when the type has no public instance properties.
        /// The alias falls back from the given one to the type's Description and then to the name.
        /// Element types of List, IList, ICollection and IEnumerable properties replace the
        /// collection, so a List&lt;Order&gt; property yields a child built from Order at level -
        /// 1.
        /// </summary>
        StiBusinessObject CreateBusinessObject(string name, string alias, Type dataType, int level)
        {
            if (level <= 0)
                return null;

            var properties = GetProperties(dataType);
            if (properties == null)
                return null;

            if (string.IsNullOrEmpty(alias))
            {
                alias = GetDescriptionValue(dataType);
                if (string.IsNullOrEmpty(alias))
                    alias = name;
            }

            var obj = new StiBusinessObject(string.Empty, name, alias, Guid.NewGuid().ToString());
            foreach (var property in properties)
            {
                var propertyName = property.Name;
                var propertyType = property.PropertyType;
                if (propertyType.IsGenericType)
                {
                    var typeDefinition = propertyType.GetGenericTypeDefinition();
                    if (typeDefinition == typeof(List<>) || typeDefinition == typeof(IList<>)
                        || typeDefinition == typeof(ICollection<>) || typeDefinition == typeof(IEnumerable<>))
                    {
                        propertyType = propertyType.GetGenericArguments()[0];
                    }
                }
                // The property's own Description, possibly null, is reused here. A child call
                // applies its own fallback, while a column keeps it as given.
                alias = GetDescriptionValue(property);
                // Other generic types except Nullable<T>, such as a dictionary, are skipped
                // entirely. An int? passes and, not being a class, becomes a column.
                if (!(propertyType.IsGenericType && Nullable.GetUnderlyingType(propertyType) == null))
                {
                    if (HasChildren(propertyType))
                    {
                        var subObj = CreateBusinessObject(propertyName, alias, propertyType, level - 1);
                        if (subObj != null)
                            obj.BusinessObjects.Add(subObj);
                    }
                    else
                    {
                        var column = new StiDataColumn(propertyName, propertyName, alias, propertyType);
                        obj.Columns.Add(column);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Returns false only for a null list. objectCodeMap maps each distinct business object
        /// name to every model declaring it: models M1 {Order, Client} and M2 {Order} give Order →
        /// [M1, M2] and Client → [M1].
        /// </summary>
        public bool CreateData(StiReport report, List<IModelTemplate> models)
        {
            var localModels = models;
            if (localModels == null)
                return false;

            //Строим список и возможных типовов сериализации
            var objectCodeMap = localModels.SelectMany(model => model.BusinessObjects.Keys)
                .Distinct()
                .ToDictionary(businessObjectName => businessObjectName,
                    businessObjectName => localModels.Where(model => model.BusinessObjects.Keys.Contains(businessObjectName)).ToList());

            //Identify type of objects for each object in map.
            //If object exists in only one model type, then object type will be same as the object type in model.
            //Else if object exists in more that one model types - we try to generate new type containing all properties from
            //existing types.
            foreach (var item in objectCodeMap)
            {
                var businessObjectName = item.Key;
                var model = item.Value;
                // In that example, Client keeps M1's declared type, while Order gets a merged type
                // from GenerateObject.
                var type = model.Count() == 1 ? model.Single().BusinessObjects[businessObjectName].Type : GenerateObject(businessObjectName, model);

                // An empty alias makes CreateBusinessObject use the type's Description or, for an
                // emitted type, which carries none, the name.
                var obj = CreateBusinessObject(businessObjectName, "", type, MaxRecursionLevel);
                if (obj != null)
                    report.Dictionary.BusinessObjects.Add(obj);
            }

            report.Dictionary.SynchronizeBusinessObjects(MaxRecursionLevel);
            return true;
        }

        /// <summary>
        /// Registers each model's business object instance under its dictionary name, so a template
        /// built by CreateData can be rendered with real data. Null instances are skipped, and the
        /// result is always true.
        /// </summary>
        public bool RegisterData(StiReport report, IModelTemplate model)
        {
            foreach (var item in model.BusinessObjects)
            {
                var businessObjectName = item.Key;
                var businessObject = item.Value.Value;
                RegisterBusinessObject(report, businessObjectName, businessObject);
            }

            report.Dictionary.SynchronizeBusinessObjects(MaxRecursionLevel);
            return true;
        }

        void RegisterBusinessObject(StiReport report, string businessObjectName, object businessObject)
        {
            if(businessObject != null)
                report.RegBusinessObject(businessObjectName, businessObject);
        }

        /// <summary>
        /// Only called for two or more models. With three, one type is emitted for the first two
        /// and another for that result plus the third, and the last is returned.
        /// </summary>
        Type GenerateObject(string businessObjectName, List<IModelTemplate> models)
        {
            var result = models[0].BusinessObjects[businessObjectName].Type;
            for (var i = 1; i < models.Count; i++)
            {
                var localType = models[i].BusinessObjects[businessObjectName].Type;
                result = MergeTypes(businessObjectName, result, localType);
            }

            return result;
        }

        /// <summary>
        /// Properties match by name only, and Intersect yields elements of the first sequence, so
        /// type1's property wins on shared names. For example, type1 {A, B} and type2 {B, C} give
        /// B, A, C: shared names first, then those unique to type1, then those unique to type2.
        /// </summary>
        Type MergeTypes(string className, Type type1, Type type2)
        {
            var firstProperties = type1.GetProperties();
            var secondProperties = type2.GetProperties();
            var comparer = new ProperyInfoComparer();

            var intersection = firstProperties.Intersect(secondProperties, comparer);
            var exclusive = firstProperties.Except(secondProperties, comparer)
                .Concat(secondProperties.Except(firstProperties, comparer));

            var properties = intersection.Concat(exclusive);
            
            return GenerateType(className, properties);
        }

        /// <summary>
        /// Emits a public class with, for each property, a private underscore-prefixed backing
        /// field, a getter and setter that load or store it, and the source property's Description
        /// copied over so dictionary aliases survive the merge.
        /// </summary>
        Type GenerateType(string typeName, IEnumerable<PropertyInfo> properties)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assembly.GetName(), AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder module = assemblyBuilder.DefineDynamicModule("ModuleName");
            TypeBuilder type = module.DefineType(typeName, TypeAttributes.Public);

            foreach (var property in properties)
            {
                var propertyType = property.PropertyType;
                var propertyName = property.Name;
                var field = type.DefineField("_" + propertyName, propertyType, FieldAttributes.Private);
                var attribute = type.DefineProperty(propertyName, PropertyAttributes.HasDefault, propertyType, null);
                // Access is an enumerated field, not flags: FamANDAssem (2) OR Family (4) gives 6,
                // the value of Public, so the accessors are public.
                const MethodAttributes methodAttributes = MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.HideBySig | MethodAttributes.SpecialName;
                var get = type.DefineMethod("get_" + propertyName, methodAttributes, propertyType, Type.EmptyTypes);
                var ilGet = get.GetILGenerator();
                ilGet.Emit(OpCodes.Ldarg_0);
                ilGet.Emit(OpCodes.Ldfld, field);
                ilGet.Emit(OpCodes.Ret);
                var set = type.DefineMethod("set_" + propertyName, methodAttributes, null, new[] { propertyType });
                var ilSet = set.GetILGenerator();
                ilSet.Emit(OpCodes.Ldarg_0);
                ilSet.Emit(OpCodes.Ldarg_1);
                ilSet.Emit(OpCodes.Stfld, field);
                ilSet.Emit(OpCodes.Ret);
                attribute.SetGetMethod(get);
                attribute.SetSetMethod(set);

                var description = GetDescriptionValue(property);
                if (!string.IsNullOrEmpty(description))
                {
                    var ctor = (typeof(DescriptionAttribute)).GetConstructor(new[] { typeof(string) });
                    if (ctor != null)
                    {
                        var ctorBuilder = new CustomAttributeBuilder(ctor, new object[] { description });
                        attribute.SetCustomAttribute(ctorBuilder);
                    }
                }
            }

            var dynamicType = type.CreateType();
            return dynamicType;
        }

        /// <summary>
        /// Returns null when either argument is null. Otherwise it returns one report per model in
        /// list order, each loaded afresh from the packed template so each carries only its own
        /// model's data.
        /// </summary>
        public List<StiReport> FillReports(ITemplatePackage package, List<IModelTemplate> models)
        {
            if (models == null || package == null)
                return null;

            var reports = new List<StiReport>();

            foreach (var model in models)
            {
                var report = new StiReport();
                report.LoadPackedReportFromString(package.Data);
                RegisterData(report, model);

                reports.Add(report);
            }

            return reports;
        }

        /// <summary>
        /// Equality and hash use only the property name, which lets MergeTypes treat same-named
        /// properties of different types as one.
        /// </summary>
        class ProperyInfoComparer : IEqualityComparer<PropertyInfo>
        {
            public bool Equals(PropertyInfo x, PropertyInfo y)
            {
                return x.Name == y.Name;
            }

            public int GetHashCode(PropertyInfo obj)
            {
                return obj.Name.GetHashCode();
            }
        }
    }
}
