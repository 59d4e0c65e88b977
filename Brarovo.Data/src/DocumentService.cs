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

        /// <summary>
        /// The list rows of the documents of the given type dated from one day to another.
        /// </summary>
        IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecords(DocumentType documentType, DateTime dateFrom, DateTime dateTo);

        /// <summary>
        /// The documents of the given type with the given ids.
        /// </summary>
        IServiceMethodCall<List<AbstractDocument>> GetDocuments(DocumentType documentType, List<Guid> ids);

        /// <summary>
        /// The cost of each line (by its id) of the documents.
        /// </summary>
        IServiceMethodCall<Dictionary<Guid, decimal>> GetDocumentsItemsCosts(List<Guid> documentIds);

        /// <summary>
        /// What the document did to the stores.
        /// </summary>
        IServiceMethodCall<List<StoreTransactionInfo>> GetDocumentTransactions(Guid documentId);

        /// <summary>
        /// What each buyer (by id) owes at the end of the day: the sums of the goods sold to them less those returned.
        /// </summary>
        IServiceMethodCall<Dictionary<Guid, decimal>> GetBuyersBalances(DateTime date);

        /// <summary>
        /// What each of the documents (by its id) did to the stores.
        /// </summary>
        IServiceMethodCall<Dictionary<Guid, List<StoreTransactionInfo>>> GetDocumentsTransactions(List<Guid> documentIds);
    }

    internal class DocumentService : IDocumentService {
        private readonly RemoteMethodCaller getIncomingDocumentsRecordsByIdsCaller;
        private readonly RemoteMethodCaller getIncomingDocumentsRecordsCaller;
        private readonly RemoteMethodCaller getDocumentsCaller;
        private readonly RemoteMethodCaller getDocumentsItemsCostsCaller;
        private readonly RemoteMethodCaller getDocumentTransactionsCaller;
        private readonly RemoteMethodCaller getBuyersBalancesCaller;
        private readonly RemoteMethodCaller getDocumentsTransactionsCaller;

        internal DocumentService() {
            getIncomingDocumentsRecordsByIdsCaller = new RemoteMethodCaller("documents", "getIncomingDocumentsRecordsByIds");
            getIncomingDocumentsRecordsByIdsCaller.AddArg("documentType", typeof(DocumentType));
            getIncomingDocumentsRecordsByIdsCaller.AddArg("ids", typeof(List<Guid>));
            getIncomingDocumentsRecordsCaller = new RemoteMethodCaller("documents", "getIncomingDocumentsRecords");
            getIncomingDocumentsRecordsCaller.AddArg("documentType", typeof(DocumentType));
            getIncomingDocumentsRecordsCaller.AddArg("dateFrom", typeof(DateTime));
            getIncomingDocumentsRecordsCaller.AddArg("dateTo", typeof(DateTime));
            getDocumentsCaller = new RemoteMethodCaller("documents", "getDocuments");
            getDocumentsCaller.AddArg("documentType", typeof(DocumentType));
            getDocumentsCaller.AddArg("ids", typeof(List<Guid>));
            getDocumentsItemsCostsCaller = new RemoteMethodCaller("documents", "getDocumentsItemsCosts");
            getDocumentsItemsCostsCaller.AddArg("documentIds", typeof(List<Guid>));
            getDocumentTransactionsCaller = new RemoteMethodCaller("documents", "getDocumentTransactions");
            getDocumentTransactionsCaller.AddArg("documentId", typeof(Guid));
            getBuyersBalancesCaller = new RemoteMethodCaller("documents", "getBuyersBalances");
            getBuyersBalancesCaller.AddArg("date", typeof(DateTime));
            getDocumentsTransactionsCaller = new RemoteMethodCaller("documents", "getDocumentsTransactions");
            getDocumentsTransactionsCaller.AddArg("documentIds", typeof(List<Guid>));
        }

        public IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> ids) {
            return getIncomingDocumentsRecordsByIdsCaller.CreateCall<List<AbstractDocumentListRecord>>(new object[]{documentType, ids});
        }

        public IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecords(DocumentType documentType, DateTime dateFrom, DateTime dateTo) {
            return getIncomingDocumentsRecordsCaller.CreateCall<List<AbstractDocumentListRecord>>(new object[]{documentType, dateFrom, dateTo});
        }

        public IServiceMethodCall<List<AbstractDocument>> GetDocuments(DocumentType documentType, List<Guid> ids) {
            return getDocumentsCaller.CreateCall<List<AbstractDocument>>(new object[]{documentType, ids});
        }

        public IServiceMethodCall<Dictionary<Guid, decimal>> GetDocumentsItemsCosts(List<Guid> documentIds) {
            return getDocumentsItemsCostsCaller.CreateCall<Dictionary<Guid, decimal>>(new object[]{documentIds});
        }

        public IServiceMethodCall<List<StoreTransactionInfo>> GetDocumentTransactions(Guid documentId) {
            return getDocumentTransactionsCaller.CreateCall<List<StoreTransactionInfo>>(new object[]{documentId});
        }

        public IServiceMethodCall<Dictionary<Guid, decimal>> GetBuyersBalances(DateTime date) {
            return getBuyersBalancesCaller.CreateCall<Dictionary<Guid, decimal>>(new object[]{date});
        }

        public IServiceMethodCall<Dictionary<Guid, List<StoreTransactionInfo>>> GetDocumentsTransactions(List<Guid> documentIds) {
            return getDocumentsTransactionsCaller.CreateCall<Dictionary<Guid, List<StoreTransactionInfo>>>(new object[]{documentIds});
        }
    }
}
