/*
 * Holds one stored print template: its identity, name, version, deleted flag, model types and
 * versions, modification info, and the report as a packed string. GetStiReport and SaveData move
 * the report in and out of Data. SaveData, like the full constructor, stamps Modify with the
 * current local time and session user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplatePackage : ITemplatePackage
    {
        public TemplatePackage()
        {
            Modify = new OperationInfo();
            // Starts without an identity; nothing in this class assigns a Guid.
            Guid = Guid.Empty;
        }
        public TemplatePackage(string name, int version, List<BaseModelInfo> models, string data)
            : this()
        {
            Name = name;
            Version = version;
            Models = models;
            Data = data;
            UpdateOperation(Modify);
        }

        #region [API]

        public Guid Guid { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public bool Deleted { get; set; }
        public List<BaseModelInfo> Models { get; set; }
        public OperationInfo Modify { get; set; }
        public string Data { get; set; }

        #endregion

        #region [Private methods]
        /// <summary>
        /// Needs a current server session user; the stamp uses local time, not UTC.
        /// </summary>
        void UpdateOperation(OperationInfo operation)
        {
            var currentUser = ServerSession.CurrentSession.GetCurrentUser();
            operation.Stamp = DateTime.Now;
            operation.UserGuid = currentUser.Id;
            operation.UserName = currentUser.NameLocal;
        }

        #endregion

        #region [ITemplatePackage]

        public override string ToString()
        {
            return Name;
        }

        public StiReport GetStiReport()
        {
            var result = new StiReport();
            result.LoadPackedReportFromString(Data);
            return result;
        }

        public void SaveData(StiReport report)
        {
            Data = report.SavePackedReportToString();
            UpdateOperation(Modify);
        }

        /// <summary>
        /// Two models give "A (v1), B (v2), ", and TrimEnd strips the trailing comma and space
        /// characters, leaving "A (v1), B (v2)". An empty list yields an empty string.
        /// </summary>
        public string GetModelsAsText()
        {
            const string separator = ", ";

            var result = Models.Aggregate("", (current, model) =>
                current + string.Format("{0} (v{1}){2}", model.Type.GetDescriptionAttr(), model.Version, separator));

            return result.TrimEnd(separator.ToCharArray());
        }
        #endregion

        public class OperationInfo
        {
            public DateTime Stamp { get; set; }
            public string UserName { get; set; }
            public Guid UserGuid { get; set; }
        }
    }
}
