using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data {
    /// <summary>
    /// The server's print templates.
    /// </summary>
    public interface ITemplateReportService {
        IServiceMethodCall<object> CreateTemplateReportItem(ByValue<TemplateReportItem> item);

        IServiceMethodCall<object> UpdateTemplateReportItem(ByValue<TemplateReportItem> item);

        IServiceMethodCall<object> SetDeletedTemplateReportItem(TemplateReportItem item, bool deleted);
    }

    internal class TemplateReportService : ITemplateReportService {
        private readonly RemoteMethodCaller createTemplateReportItemCaller;
        private readonly RemoteMethodCaller updateTemplateReportItemCaller;
        private readonly RemoteMethodCaller setDeletedTemplateReportItemCaller;

        internal TemplateReportService() {
            createTemplateReportItemCaller = new RemoteMethodCaller("templateReport", "createTemplateReportItem");
            createTemplateReportItemCaller.AddArg("item", typeof(ByValue<TemplateReportItem>));
            updateTemplateReportItemCaller = new RemoteMethodCaller("templateReport", "updateTemplateReportItem");
            updateTemplateReportItemCaller.AddArg("item", typeof(ByValue<TemplateReportItem>));
            setDeletedTemplateReportItemCaller = new RemoteMethodCaller("templateReport", "setDeletedTemplateReportItem");
            setDeletedTemplateReportItemCaller.AddArg("item", typeof(TemplateReportItem));
            setDeletedTemplateReportItemCaller.AddArg("deleted", typeof(bool));
        }

        public IServiceMethodCall<object> CreateTemplateReportItem(ByValue<TemplateReportItem> item) {
            return createTemplateReportItemCaller.CreateCall<object>(new object[]{item});
        }

        public IServiceMethodCall<object> UpdateTemplateReportItem(ByValue<TemplateReportItem> item) {
            return updateTemplateReportItemCaller.CreateCall<object>(new object[]{item});
        }

        public IServiceMethodCall<object> SetDeletedTemplateReportItem(TemplateReportItem item, bool deleted) {
            return setDeletedTemplateReportItemCaller.CreateCall<object>(new object[]{item, deleted});
        }
    }
}
