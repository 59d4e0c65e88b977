using System;
using System.Collections.Generic;

namespace Brarovo.Data {
    /// <summary>
    /// The server's documents of the store.
    /// </summary>
    public interface IDocumentService {
        /// <summary>
        /// The list rows of the documents of the given type with the given ids.
        /// </summary>
        IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> ids);
    }

    internal class DocumentService : IDocumentService {
        private readonly RemoteMethodCaller getIncomingDocumentsRecordsByIdsCaller;

        internal DocumentService() {
            getIncomingDocumentsRecordsByIdsCaller = new RemoteMethodCaller("documents", "getIncomingDocumentsRecordsByIds");
            getIncomingDocumentsRecordsByIdsCaller.AddArg("documentType", typeof(DocumentType));
            getIncomingDocumentsRecordsByIdsCaller.AddArg("ids", typeof(List<Guid>));
        }

        public IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> ids) {
            return getIncomingDocumentsRecordsByIdsCaller.CreateCall<List<AbstractDocumentListRecord>>(new object[]{documentType, ids});
        }
    }
}
