/*
 * Creates a new print template from models and stores it. Invoke has the creator build a report,
 * packs it into a string and wraps it into a TemplatePackage at version 1, together with each
 * model's type and version. It then saves the package through the repository. Null comes back for
 * no models, a report the creator could not build, or a failed save, and the report is disposed
 * once packed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Core.Repository;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    using System.Windows.Forms;

    using Brarovo.UI.PrintTemplates.Core.Interfaces;

    public class TemplateDirector : ITemplateDirector
    {
        const int DefaultVersion = 1;
        public TemplateDirector(Control parentControl)
        {
            Creator = new TemplateCreator();
            Repository = new RepositoryServer(parentControl);
        }

        public ITemplateCreator Creator { get; private set; }

        public ITemplateRepository Repository { get; private set; }

        public TemplatePackage Invoke(List<IModelTemplate> models, string packageName)
        {
            if (models == null || !models.Any())
                return null;

            using (var newReport = Creator.Create(packageName, models))
        {
            if (newReport == null)
                return null;

            var objects = models.Select(x => new BaseModelInfo(x.Type, x.Version)).ToList();
                var reportData = newReport.SavePackedReportToString();
                var package = new TemplatePackage(packageName, DefaultVersion, objects, reportData);
            if (!Repository.Save(package))
                return null;
    
                return package;
            }
        }
    }
}
