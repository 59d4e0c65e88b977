/*
 * Stands in for the server's "templateReport" service (client: Brarovo.Data's TemplateReportService): the print
 * templates kept in the store. Each save stamps the template with the time and the user of the session
 * (the setting backOfficeUser).
 */
using System;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("templateReport")]
    public class TemplateReportService
    {
        private readonly EntityStore store;

        public TemplateReportService(EntityStore store)
        {
            this.store = store;
        }

        public void CreateTemplateReportItem(ByValue<TemplateReportItem> item)
        {
            if (store.Get<TemplateReportItem>(item.Value.Id) != null)
                throw new InvalidOperationException("Template " + item.Value.Id + " exists already");
            Save(item.Value);
        }

        public void UpdateTemplateReportItem(ByValue<TemplateReportItem> item)
        {
            var stored = store.Get<TemplateReportItem>(item.Value.Id);
            if (stored == null)
                throw new InvalidOperationException("No template " + item.Value.Id);
            item.Value.Deleted = stored.Deleted;
            Save(item.Value);
        }

        public void SetDeletedTemplateReportItem(TemplateReportItem item, bool deleted)
        {
            var stored = store.Get<TemplateReportItem>(item.Id);
            stored.Deleted = deleted;
            Save(stored);
        }

        private void Save(TemplateReportItem item)
        {
            item.Modified = DateTime.Now;
            item.UserModify = SessionService.GetUser(store);
            store.Save(item);
        }
    }
}
