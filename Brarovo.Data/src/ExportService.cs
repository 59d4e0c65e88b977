using System;
using System.Collections.Generic;

namespace Brarovo.Data {
    /// <summary>
    /// The server's export of documents to outer accounting systems.
    /// </summary>
    public interface IExportService {
        /// <summary>
        /// The external documents that the filter takes.
        /// </summary>
        IServiceMethodCall<List<ExternalDocument>> ExportDocuments(DocumentExportFilter filter);
    }

    internal class ExportService : IExportService {
        private readonly RemoteMethodCaller exportDocumentsCaller;

        internal ExportService() {
            exportDocumentsCaller = new RemoteMethodCaller("export", "exportDocuments");
            exportDocumentsCaller.AddArg("filter", typeof(DocumentExportFilter));
        }

        public IServiceMethodCall<List<ExternalDocument>> ExportDocuments(DocumentExportFilter filter) {
            return exportDocumentsCaller.CreateCall<List<ExternalDocument>>(new object[]{filter});
        }
    }

    /// <summary>
    /// The clients of the server's services of data transfer.
    /// </summary>
    public static class TransferServiceClientFactory {
        private static readonly Lazy<IExportService> exportService = new Lazy<IExportService>(() => new ExportService());

        public static IExportService ExportService { get { return exportService.Value; } }
    }
}
