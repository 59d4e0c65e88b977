using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// The header of an internal transfer as its editor shows it.
    /// </summary>
    public class InternalTransferProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store StoreFrom { get; set; }

        public Store StoreTo { get; set; }
    }

    /// <summary>
    /// The header of a production document as its editor shows it.
    /// </summary>
    public class ProductionProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store StoreFrom { get; set; }

        public Store StoreTo { get; set; }
    }

    /// <summary>
    /// The header of a disassembly document as its editor shows it, with the line of the product taken apart.
    /// </summary>
    public class DisassembleDocumentProperties
    {
        public string Number { get; set; }

        public DateTime Datе { get; set; }

        public Store StoreFrom { get; set; }

        public Store StoreTo { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public IncomingDocumentRecord ProductRecord { get; set; }
    }

    /// <summary>
    /// The header of a transformation document as its editor shows it, with the line of the product made.
    /// </summary>
    public class TransformationDocumentProperties
    {
        public string Number { get; set; }

        public DateTime Datе { get; set; }

        public Store StoreFrom { get; set; }

        public Store StoreTo { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public IncomingDocumentRecord ProductRecord { get; set; }
    }

    /// <summary>
    /// The header of a write-off as its editor shows it.
    /// </summary>
    public class WriteoffProperties
    {
        public string Number { get; set; }

        public DateTime Datе { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store DefaultStore { get; set; }

        public Store StoreTo { get; set; }

        public Account AccountTo { get; set; }
    }

    /// <summary>
    /// The header of an inventory as its editor shows it, with the sums of the shortage and the surplus.
    /// </summary>
    public class InventoryDocumentProperties
    {
        public string Number { get; set; }

        public DateTime Datе { get; set; }

        public Store Store { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Account ShortageAccount { get; set; }

        public decimal ShortageSum { get; set; }

        public Account SurplusAccount { get; set; }

        public decimal SurplusSum { get; set; }
    }

    /// <summary>
    /// The header of a sales document as its editor shows it.
    /// </summary>
    public class SalesInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store DefaultStore { get; set; }

        public Account AccountRevenue { get; set; }

        public Account AccountTo { get; set; }
    }

    /// <summary>
    /// The header of an incoming invoice as its editor shows it.
    /// </summary>
    public class IncomingInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string IncomingNumber { get; set; }

        public string Comment { get; set; }

        public User Supplier { get; set; }

        public Store DefaultStore { get; set; }

        public User Employee { get; set; }

        public string InvoiceText { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateDue { get; set; }

        public string TransportInvoiceNumber { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }
    }

    /// <summary>
    /// The header of an outgoing invoice as its editor shows it.
    /// </summary>
    public class OutgoingInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public CounteragentType BuyerType { get; set; }

        public User Buyer { get; set; }

        public Store DefaultStore { get; set; }

        public string ListOfStores { get; set; }

        public Account AccountRevenue { get; set; }

        public Account AccountTo { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }

        public DateTime? DueDate { get; set; }

        public DateTime? PaymentDate { get; set; }
    }

    /// <summary>
    /// The header of an invoice of goods returned by a buyer as its editor shows it.
    /// </summary>
    public class IncomingReturnedInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store DefaultStore { get; set; }

        public string InvoiceText { get; set; }

        public User Supplier { get; set; }

        public Account AccountTo { get; set; }

        public Account RevenueAccount { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }
    }

    /// <summary>
    /// The header of an invoice of goods returned to their supplier as its editor shows it.
    /// </summary>
    public class ReturnedInvoiceProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public Conception Conception { get; set; }

        public string Comment { get; set; }

        public Store DefaultStore { get; set; }

        public string InvoiceText { get; set; }

        public User Supplier { get; set; }

        public Account AccountTo { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }
    }

    /// <summary>
    /// The period of a trade report (TORG-29) and its sums: the goods' sum at its start and end, what came in and went out.
    /// </summary>
    public class TradeReportProperties
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public decimal IncomeSum { get; set; }

        public decimal OutcomeSum { get; set; }

        public decimal StartSum { get; set; }

        public decimal EndSum { get; set; }
    }
}
