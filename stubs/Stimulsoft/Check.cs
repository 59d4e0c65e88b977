// Stand-in for the Stimulsoft report checker (namespace Stimulsoft.Report.Check): finds the expressions of a
// report's text components that name no business object, child object or column of its dictionary.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report.Check
{
    public enum StiCheckStatus
    {
        Error,
        Warning,
        Information,
        ReportRenderingMessage
    }

    public class StiCheck
    {
        public StiCheck(StiCheckStatus status, string shortMessage)
        {
            Status = status;
            ShortMessage = shortMessage;
        }

        public StiCheckStatus Status { get; private set; }

        public string ShortMessage { get; private set; }

        public override string ToString()
        {
            return Status + ": " + ShortMessage;
        }
    }

    public class StiCheckEngine
    {
        public List<StiCheck> CheckReport(StiReport report)
        {
            var checks = new List<StiCheck>();
            foreach (var page in report.Pages)
            {
                foreach (var text in page.Components)
                {
                    foreach (Match match in StiTextRenderer.Expression.Matches(text.Text ?? string.Empty))
                    {
                        var expression = match.Groups[1].Value.Trim();
                        if (!Resolves(report.Dictionary.BusinessObjects, expression.Split('.')))
                        {
                            checks.Add(new StiCheck(StiCheckStatus.Error,
                                string.Format("{0}, {1}: the expression {{{2}}} names nothing in the dictionary.", page.Name, text.Name, expression)));
                        }
                    }
                }
            }
            return checks;
        }

        private static bool Resolves(StiBusinessObjectsCollection businessObjects, string[] path)
        {
            var businessObject = businessObjects[path[0]];
            for (var i = 1; businessObject != null && i < path.Length; i++)
            {
                if (i == path.Length - 1 && businessObject.Columns.Any(column => column.Name == path[i]))
                {
                    return true;
                }
                businessObject = businessObject.BusinessObjects[path[i]];
            }
            return businessObject != null;
        }
    }
}
