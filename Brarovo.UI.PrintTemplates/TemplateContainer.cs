using System;
using System.Collections.Generic;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// A print template with the data that fills it: the report's lines, whose {Object.Property} expressions
    /// name the business objects.
    /// </summary>
    public abstract class TemplateContainer : IDisposable
    {
        private readonly StiReport report = new StiReport();

        protected TemplateContainer(string name, string alias, IEnumerable<string> lines, IDictionary<string, object> businessObjects)
        {
            report.ReportName = name;
            report.ReportAlias = alias;
            foreach (var line in lines)
            {
                report.Pages[0].Components.Add(new StiText { Name = "Text" + (report.Pages[0].Components.Count + 1), Text = line });
            }
            foreach (var businessObject in businessObjects)
            {
                report.RegBusinessObject(businessObject.Key, businessObject.Value);
            }
            report.Dictionary.SynchronizeBusinessObjects(2);
        }

        /// <summary>
        /// The filled template.
        /// </summary>
        public StiReport Report
        {
            get { return report; }
        }

        public void Dispose()
        {
            report.Dispose();
        }
    }
}
