using System;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Common
{
    public class ModelCommonReportProperties
    {
        public DateTime Date { get; set; }

        public ModelUser User { get; set; }

        public ModelDepartment Department { get; set; }

        public ModelCorporation Corporation { get; set; }
    }
}
