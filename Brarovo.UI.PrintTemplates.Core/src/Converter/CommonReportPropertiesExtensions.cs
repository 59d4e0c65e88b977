/*
 * Fills report-wide header properties in place with the current local time, the session user, the
 * chain or single department and the corporation, each converted to its print model.
 */
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Reports.Common;

namespace Brarovo.UI.PrintTemplates.Core.Converter
{
    public static class CommonReportPropertiesExtensions
    {
        public static void Fill(this ModelCommonReportProperties commonProperties)
        {
            commonProperties.Date = System.DateTime.Now;
            commonProperties.User = ServerSession.CurrentSession.GetCurrentUser().ToModelUser();
            // When no department is resolved, the null-conditional leaves Department null instead
            // of throwing.
            commonProperties.Department = UI.Common.MultiDepartments.Instance.ChainOrRmsSingleDepartment?.ToModelDepartment();
            commonProperties.Corporation = CompanySetup.Corporation.ToModelCorporation();
        }
    }
}
