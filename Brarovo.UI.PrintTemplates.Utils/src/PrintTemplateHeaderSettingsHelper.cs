/*
 * Builds the header block of a print template (company name, department text and legal-entity
 * details) from stores, departments, a user, an EGAIS organization or a legal entity. The store
 * path groups stores into a hierarchy of legal entity, then department, then store, and picks a
 * header shape from the VisualConfiguration mode. The modes are a chain with every store selected,
 * a chain spanning several legal entities, or RMS or a chain with one legal entity. The private
 * formatters render that hierarchy as text joined with ", ". Most entry points return the
 * CreateEmpty result when given null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using System.Dynamic;
using Brarovo.Common;
using brarovo.Localization;
using Brarovo.UI.PrintTemplates.Utils.Properties;

namespace Brarovo.UI.PrintTemplates.Utils {
    public static class PrintTemplateHeaderSettingsHelper {
        private const string separator = ", ";

        private const string detailMask = "{0} ({1})";

        public static PrintTemplateHeaderSettings CreateEmpty() {
            return new PrintTemplateHeaderSettings(string.Empty, string.Empty, string.Empty, PrintTemplateJurPersonSettings.CreateEmpty());
        }

        public static PrintTemplateHeaderSettings Create(params Store[] stores) {
            // A null array, an empty array or an array of only nulls gives an empty header;
            // otherwise null entries are dropped before the enumerable overload runs.
            if (stores != null && stores.Any() && !stores.All(store => store == null)) {
                return Create(stores.Where(store => store != null));
            }
            return CreateEmpty();
        }

        public static PrintTemplateHeaderSettings Create(IEnumerable<Store> stores) {
            // Materialized once so the legal-entity check, the all-stores check and the grouping
            // all read the same list rather than re-running the source.
            var i_stores = stores as IList<Store> ?? stores.ToList();
            var isSingleJurPerson = IsSingleJurPerson(i_stores);
            // Outer key is the department's legal entity, inner key the department, and the
            // elements are stores; the query is deferred, so each formatter enumerates it again.
            var hierarchy = i_stores.GroupBy(store => store.GetDepartmentEntity()).GroupBy(group => group.Key.GetJurPerson());

            // Checked first, so a chain report over every store gets the corporation header even
            // when several legal entities are involved.
            if (VisualConfiguration.INSTANCE.IsChain && IsAllCorporation(i_stores)) {
                return CreateAllCorporationHeader(isSingleJurPerson, hierarchy);
            }
            if (VisualConfiguration.INSTANCE.IsChain && !isSingleJurPerson) {
                return CreateMultipleRMS(hierarchy);
            }
            // Any configuration that is neither chain nor RMS falls through to the exception.
            if (VisualConfiguration.INSTANCE.IsRMS || (VisualConfiguration.INSTANCE.IsChain && isSingleJurPerson)) {
                return CreateSingleRMS(hierarchy);
            }
            throw new BrarovoException(Resources.PrintTemplateHeaderSettingsHelperUnforeseenConfiguration);
        }

        public static PrintTemplateHeaderSettings Create(IEnumerable<DepartmentEntity> deps) {
            // Expands each department into its stores and reuses the store path, so departments
            // without stores add nothing.
            return Create(deps.SelectMany(d => d.GetDepartmentStoresByHierarchy()));
        }

        public static PrintTemplateHeaderSettings Create(User user) {
            var result = CreateEmpty();
            if (user != null) {
                Store store;
                var jurPersonSettings = new PrintTemplateJurPersonSettings(user);
                // A user who represents a store gets that store's header; otherwise the company
                // name falls back to the legal-entity name when user.Company is null.
                result = user.TryGetRepresentedStore(out store) ? 
                    Create(store) :
                    new PrintTemplateHeaderSettings(user.Company ?? jurPersonSettings.Name, jurPersonSettings);
            }
            return result;
        }

        public static PrintTemplateHeaderSettings Create(EgaisOrganizationEntity organization) {
            var result = CreateEmpty();
            if (organization != null) {
                // The full name fills both the company and the development field, and the
                // department text is left empty.
                result = new PrintTemplateHeaderSettings(organization.FullName, string.Empty, organization.FullName,
                    new PrintTemplateJurPersonSettings(organization));
            }
            return result;
        }

        public static PrintTemplateHeaderSettings Create(JurPerson organization, string departmentAddress, string departmentAccountingReasonCode, string development) {
            var result = CreateEmpty();
            if (organization != null) {
                result = new PrintTemplateHeaderSettings(organization.NameLocal, string.Empty, development, new PrintTemplateJurPersonSettings(organization, departmentAddress, departmentAccountingReasonCode));
            }
            return result;
        }

        public static PrintTemplateHeaderSettings CreateNonWarehouse(IEnumerable<DepartmentEntity> departments) {
            var companyName = string.Empty;
            var reportOrgAdditionalDepartment = string.Empty;
            if (VisualConfiguration.INSTANCE.IsChain) {
                if (departments != null && departments.Any()) {
                    // Distinct legal-entity names are joined, so departments A and B of entity X
                    // give "X" with department text "A, B"; when every non-deleted department is
                    // included, the text becomes the all-departments constant.
                    companyName = departments.Select(d => d.GetJurPerson().NameLocal).Distinct().Join(separator);
                    reportOrgAdditionalDepartment = IsAllCorporation(departments)
                        ? DepartmentEntity.ALL_DEPARTMENT_ENTITIES
                        : departments.Select(d => d.NameLocal).Join(separator);
                }
            } else {
                // Outside chain mode the text comes from company setup and does not depend on the
                // departments passed in.
                companyName = CompanySetup.INSTANCE.LegalName;
                reportOrgAdditionalDepartment = CompanySetup.INSTANCE.OrgDevelopment;
            }

            return new PrintTemplateHeaderSettings(companyName, reportOrgAdditionalDepartment, reportOrgAdditionalDepartment);
        }

        private static PrintTemplateHeaderSettings CreateAllCorporationHeader(bool isSingleJurPerson, IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Legal-entity details are filled only for a single legal entity, and empty settings
            // are used otherwise.
            return new PrintTemplateHeaderSettings(CompanySetup.Corporation.NameLocal, DepartmentEntity.ALL_DEPARTMENT_ENTITIES, DepartmentEntity.ALL_DEPARTMENT_ENTITIES,
                isSingleJurPerson ?
                GetJurPersonSettings(hierarchy) :
                PrintTemplateJurPersonSettings.CreateEmpty());
        }

        private static PrintTemplateHeaderSettings CreateMultipleRMS(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            return new PrintTemplateHeaderSettings(GetFormattedJurPerson(hierarchy), GetFormattedOrgDepartment(hierarchy), GetFormattedDepartment(hierarchy));
        }

        private static PrintTemplateHeaderSettings CreateSingleRMS(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            return new PrintTemplateHeaderSettings(GetSingleFormattedJurPerson(hierarchy).NameLocal, GetFormattedOrgDepartment(hierarchy), GetFormattedDepartment(hierarchy), GetJurPersonSettings(hierarchy));
        }

        private static bool IsAllCorporation(IEnumerable<Store> stores) {
            // True when every non-deleted store is in the given set; extra or deleted stores in
            // the input do not change the result.
            return !EntityManager.INSTANCE.GetAllNotDeleted<Store>().Except(stores).Any();
        }

        private static bool IsAllCorporation(IEnumerable<DepartmentEntity> departments) {
            return !MultiDepartments.Instance.NotDeletedDepartments.Except(departments).Any();
        }

        private static bool IsSingleJurPerson(IEnumerable<Store> stores) {
            // Exactly one distinct legal entity is required, so an empty list gives false.
            return stores.Select(store => store.GetJurPerson()).Distinct().Count() == 1;
        }

        private static JurPerson GetSingleFormattedJurPerson(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Zero or several legal entities give a blank JurPerson, whose NameLocal then becomes
            // the company name in CreateSingleRMS.
            return hierarchy.Count() == 1 ? hierarchy.Single().Key : new JurPerson();
        }

        private static string GetFormattedJurPerson(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Each legal entity becomes "Name (departments)" through detailMask, and the entries
            // are joined with ", ".
            return hierarchy.Select(deps => string.Format(detailMask, deps.Key.NameLocal, deps.Select(stores => stores.Key)
                .Cast<INamed>()
                .AsString(separator)))
                .Join(separator);
        }

        private static string GetFormattedOrgDepartment(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Same as above but with department names only, concatenated across all legal
            // entities.
            return hierarchy.Select(deps => deps.Select(stores => stores.Key)
                .Cast<INamed>()
                .AsString(separator))
                .Join(separator);
        }

        private static string GetFormattedDepartment(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Produces one "Department (stores)" entry per department; stores are deduplicated
            // through ToHashSet before being rendered.
            return hierarchy.SelectMany(deps => deps.Select(stores => string.Format(detailMask, stores.Key.NameLocal, stores.Select(store => store).ToHashSet().AsString())))
                .Join(separator);
        }

        private static PrintTemplateJurPersonSettings GetJurPersonSettings(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy) {
            // Address and accounting reason code are taken from the first department of the
            // flattened hierarchy, or are empty strings when there is none.
            var departments = hierarchy.SelectMany(group => @group.Select(d => d.Key)).ToArray();
            return new PrintTemplateJurPersonSettings(
                GetSingleFormattedJurPerson(hierarchy),
                departments.Any() ? departments.First().Address : string.Empty,
                departments.Any() ? departments.First().AccountingReasonCode : string.Empty);
        }
    }
}
