// Stand-in for the Stimulsoft rendering engine (namespace Stimulsoft.Report.Engine): renders a filled report as
// rows of text. Each text component of a page is one line; its {Object.Property.Property} expressions take their
// values from the registered business object named first. A line that names a list business object is repeated
// for each of its elements; a list met further along a path gives its elements' values joined by ", ".
// A page without components lists the registered data as the dictionary describes it: per business object a
// heading and one row per element of "Column: value" cells, with the columns of its child objects one level down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report.Engine
{
    internal static class StiTextRenderer
    {
        internal static readonly Regex Expression = new Regex(@"\{([^{}]+)\}");

        public static List<string> Render(StiReport report)
        {
            var lines = new List<string>();
            foreach (var page in report.Pages)
            {
                if (page.Components.Count == 0)
                {
                    lines.AddRange(ListData(report));
                }
                foreach (var text in page.Components)
                {
                    lines.AddRange(Expand(report, text.Text ?? string.Empty));
                }
            }
            return lines;
        }

        private static object GetData(StiReport report, string name)
        {
            var data = report.BusinessObjectsStore.FirstOrDefault(d => d.Name == name);
            return data == null ? null : data.BusinessObjectValue;
        }

        private static bool IsList(object value)
        {
            return value is IEnumerable && !(value is string);
        }

        private static IEnumerable<string> Expand(StiReport report, string line)
        {
            var names = Expression.Matches(line).Cast<Match>().Select(match => match.Groups[1].Value.Trim().Split('.')[0]);
            var listName = names.FirstOrDefault(name => IsList(GetData(report, name)));
            if (listName == null)
            {
                return new[] { Fill(report, line, null, null) };
            }
            return ((IEnumerable)GetData(report, listName)).Cast<object>().Select(element => Fill(report, line, listName, element));
        }

        private static string Fill(StiReport report, string line, string listName, object element)
        {
            return Expression.Replace(line, match =>
            {
                var path = match.Groups[1].Value.Trim().Split('.');
                var value = path[0] == listName ? element : GetData(report, path[0]);
                return Format(GetValue(value, path, 1));
            });
        }

        private static object GetValue(object value, IList<string> path, int from = 0)
        {
            for (var i = from; i < path.Count && value != null; i++)
            {
                var rest = i;
                if (IsList(value))
                {
                    return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(item => Format(GetValue(item, path, rest))));
                }
                var property = value.GetType().GetProperty(path[i]);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value;
        }

        internal static string Format(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is decimal || value is double || value is float)
            {
                return ((IFormattable)value).ToString("0.##", CultureInfo.CurrentCulture);
            }
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToShortDateString() : date.ToString("g", CultureInfo.CurrentCulture);
            }
            if (IsList(value))
            {
                return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format));
            }
            return value.ToString();
        }

        private static IEnumerable<string> ListData(StiReport report)
        {
            foreach (var businessObject in report.Dictionary.BusinessObjects)
            {
                var value = GetData(report, businessObject.Name);
                if (value == null)
                {
                    continue;
                }
                yield return (string.IsNullOrEmpty(businessObject.Alias) ? businessObject.Name : businessObject.Alias) + ":";
                foreach (var element in IsList(value) ? ((IEnumerable)value).Cast<object>() : new[] { value })
                {
                    yield return "  " + string.Join(" | ", Cells(businessObject, element, string.Empty, 2));
                }
            }
        }

        private static IEnumerable<string> Cells(StiBusinessObject businessObject, object element, string prefix, int level)
        {
            foreach (var column in businessObject.Columns)
            {
                var text = Format(GetValue(element, new[] { column.NameInSource }));
                if (text.Length > 0)
                {
                    yield return prefix + column.Name + ": " + text;
                }
            }
            if (level <= 1)
            {
                yield break;
            }
            foreach (var child in businessObject.BusinessObjects)
            {
                var value = GetValue(element, new[] { child.Name });
                if (value == null || IsList(value))
                {
                    continue;
                }
                foreach (var cell in Cells(child, value, prefix + child.Name + ".", level - 1))
                {
                    yield return cell;
                }
            }
        }
    }
}
