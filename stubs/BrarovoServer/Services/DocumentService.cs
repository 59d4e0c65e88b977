/*
 * Stands in for the server's "documents" service (client: 008's DocumentService, through ServiceClientFactory).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("documents")]
    public class DocumentService
    {
        private readonly EntityStore store;

        public DocumentService(EntityStore store)
        {
            this.store = store;
        }

        public List<AbstractDocumentListRecord> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> ids)
        {
            return store.All<AbstractDocumentListRecord>().Where(r => r.Type.Equals(documentType) && ids.Contains(r.Id)).ToList();
        }
    }
}
