/*
 * The sales of the cash registers that the server stand-in keeps (seeded from Seed.txt): the dishes sold in
 * each cash session, from which store (and to which, for a payment type that transfers goods), paid how,
 * and the document that the sale was written into. The OLAP and sales-report services compute from them.
 */
using System;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer
{
    /// <summary>
    /// A cash session of a cash register.
    /// </summary>
    public class CashSession : Entity
    {
        private int number;
        private DateTime openDate;

        public int Number
        {
            get { return number; }
        }

        public DateTime OpenDate
        {
            get { return openDate; }
        }
    }

    /// <summary>
    /// A dish sold in a cash session: its amount and sums, the store it left (and the one it went to), the
    /// non-cash payment type (none for cash) and the document it was written into.
    /// </summary>
    public class SaleRecord : Entity
    {
        private CashSession session;
        private DateTime closeTime;
        private Store store;
        private Store storeTo;
        private Product product;
        private decimal amount;
        private decimal sum;
        private decimal sumWithoutNds;
        private ConfigurablePaymentType paymentType;
        private Guid? documentId;

        public CashSession Session
        {
            get { return session; }
        }

        public DateTime CloseTime
        {
            get { return closeTime; }
        }

        public Store Store
        {
            get { return store; }
        }

        public Store StoreTo
        {
            get { return storeTo; }
        }

        public Product Product
        {
            get { return product; }
        }

        public decimal Amount
        {
            get { return amount; }
        }

        public decimal Sum
        {
            get { return sum; }
        }

        public decimal SumWithoutNds
        {
            get { return sumWithoutNds; }
        }

        public ConfigurablePaymentType PaymentType
        {
            get { return paymentType; }
        }

        public Guid? DocumentId
        {
            get { return documentId; }
        }
    }
}
