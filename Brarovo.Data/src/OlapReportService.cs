using System;
using System.Collections.Generic;
using Brarovo.Common.Data;

namespace Brarovo.Common.Data {
    /// <summary>
    /// The server's OLAP reports.
    /// </summary>
    public enum OlapReports {
        /// <summary>
        /// The dishes sold in the cash sessions.
        /// </summary>
        SALES
    }
}

namespace Brarovo.Data {
    /// <summary>
    /// An OLAP report: a row per value of its row and column fields, with the sums of its aggregate fields;
    /// each row by field name.
    /// </summary>
    public class Report {
        private List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();

        protected Report() {
        }

        public Report(List<Dictionary<string, object>> data) {
            this.data = data;
        }

        public List<Dictionary<string, object>> Data {
            get { return data; }
        }
    }

    /// <summary>
    /// A condition on an OLAP field.
    /// </summary>
    public abstract class FilterCriteria {
    }

    /// <summary>
    /// The field's value is one of the values given (as text).
    /// </summary>
    public class FilterIncludeValuesCriteria : FilterCriteria {
        private List<string> values = new List<string>();

        protected FilterIncludeValuesCriteria() {
        }

        public FilterIncludeValuesCriteria(Guid value) {
            values.Add(value.ToString());
        }

        public FilterIncludeValuesCriteria(IEnumerable<string> values) {
            this.values.AddRange(values);
        }

        public List<string> Values {
            get { return values; }
        }
    }

    /// <summary>
    /// The server's OLAP reports.
    /// </summary>
    public interface IOlapReportService {
        /// <summary>
        /// The report of the period (all of it when null) grouped by the row and column fields, with the aggregate
        /// fields summed, of the data that passes each field's filter.
        /// </summary>
        IServiceMethodCall<Report> BuildReport(OlapReports report, DateInterval period, List<string> rowFields, List<string> colFields, List<string> aggregateFields, Dictionary<string, FilterCriteria> filters);
    }

    internal class OlapReportService : IOlapReportService {
        private readonly RemoteMethodCaller buildReportCaller;

        internal OlapReportService() {
            buildReportCaller = new RemoteMethodCaller("olapReport", "buildReport");
            buildReportCaller.AddArg("report", typeof(OlapReports));
            buildReportCaller.AddArg("period", typeof(DateInterval));
            buildReportCaller.AddArg("rowFields", typeof(List<string>));
            buildReportCaller.AddArg("colFields", typeof(List<string>));
            buildReportCaller.AddArg("aggregateFields", typeof(List<string>));
            buildReportCaller.AddArg("filters", typeof(Dictionary<string, FilterCriteria>));
        }

        public IServiceMethodCall<Report> BuildReport(OlapReports report, DateInterval period, List<string> rowFields, List<string> colFields, List<string> aggregateFields, Dictionary<string, FilterCriteria> filters) {
            return buildReportCaller.CreateCall<Report>(new object[]{report, period, rowFields, colFields, aggregateFields, filters});
        }
    }
}
