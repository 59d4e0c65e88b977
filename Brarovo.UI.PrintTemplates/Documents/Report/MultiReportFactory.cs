using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace Brarovo.UI.PrintTemplates.Documents.Report
{
    /// <summary>
    /// The heading data of a page of a printed form. Pages are ordered by their sort keys, then by the order
    /// in which their headings were made, so that two pages never stand as one.
    /// </summary>
    public abstract class TemplateProperties : IComparable<TemplateProperties>, IComparable
    {
        private static int lastSequence;
        private readonly int sequence = Interlocked.Increment(ref lastSequence);
        private readonly object[] sortKeys;

        protected TemplateProperties(PrintTemplateHeaderSettings header, params object[] sortKeys)
        {
            Header = header;
            this.sortKeys = sortKeys;
        }

        public PrintTemplateHeaderSettings Header { get; private set; }

        public int CompareTo(TemplateProperties other)
        {
            for (var i = 0; i < sortKeys.Length; i++)
            {
                var result = Comparer.Default.Compare(sortKeys[i], other.sortKeys[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            return sequence.CompareTo(other.sequence);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo((TemplateProperties)obj);
        }
    }

    /// <summary>
    /// A printed form of a page per heading: the form's lines, whose {Properties.X} and {Items.X} expressions
    /// take the page's heading and its rows (a line naming Items is repeated for each row), under the lines
    /// of the organization's heading; a rule ends each page.
    /// </summary>
    public abstract class MultiReportFactory<TProperties, TItem> : IMultiReportFactory where TProperties : TemplateProperties
    {
        private static readonly string[] headerLines =
        {
            "{Properties.Header.Company}",
            "{Properties.Header.JurPersonSettings.Name} {Properties.Header.JurPersonSettings.Inn} {Properties.Header.JurPersonSettings.AccountingReasonCode} {Properties.Header.JurPersonSettings.Address}",
            "{Properties.Header.OrgDepartment}",
            "{Properties.Header.Department}"
        };

        /// <summary>
        /// The last line of each page.
        /// </summary>
        public static readonly string PageEnd = new string('-', 60);

        private readonly string name;
        private readonly string[] lines;

        protected MultiReportFactory(string name, SortedDictionary<TProperties, IEnumerable<TItem>> data, params string[] lines)
        {
            this.name = name;
            this.lines = lines;
            Data = data;
        }

        /// <summary>
        /// The rows of each page, by the page's heading.
        /// </summary>
        public SortedDictionary<TProperties, IEnumerable<TItem>> Data { get; private set; }

        /// <summary>
        /// The order of a page's rows on the form.
        /// </summary>
        protected virtual IEnumerable<TItem> Sort(IEnumerable<TItem> items)
        {
            return items;
        }

        public StiReport CreateReport()
        {
            var report = new StiReport { ReportName = name, ReportAlias = name };
            report.Pages.Clear();
            foreach (var page in Data)
            {
                var number = report.Pages.Count + 1;
                var stiPage = new StiPage { Name = "Page" + number };
                foreach (var line in headerLines.Concat(lines).Concat(new[] { PageEnd }))
                {
                    stiPage.Components.Add(new StiText
                    {
                        Name = "Text" + (stiPage.Components.Count + 1),
                        Text = line.Replace("{Properties.", "{Properties" + number + ".").Replace("{Items.", "{Items" + number + ".")
                    });
                }
                report.Pages.Add(stiPage);
                report.RegBusinessObject("Properties" + number, page.Key);
                report.RegBusinessObject("Items" + number, Sort(page.Value).ToList());
            }
            report.Dictionary.SynchronizeBusinessObjects(2);
            return report;
        }
    }
}
