/*
 * Plain row classes that DataModel fills column by column, matching columns to property names. The
 * id properties carry the keys of related rows, and the object links beside them are set by
 * DataModel after reading rather than from any column, staying null until then.
 */
using System;

namespace Common
{
    /// <summary>
    /// The rows of the tables, views and functions that DataModel reads.
    /// </summary>
    public class Customer
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressCity { get; set; }
        public string AddressPostCode { get; set; }
    }

    /// <summary>
    /// A customer signs in under the account GUID.
    /// </summary>
    public class CustomerLogin
    {
        public Guid AccountGuid { get; set; }
        public int CustomerId { get; set; }
        public string Password { get; set; }
    }

    public class OperatorLogin
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// One customer's batch of laundry.
    /// </summary>
    public class Workload
    {
        public int WorkloadId { get; set; }
        public int CustomerId { get; set; }
        public string Reference { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Set by DataModel.Workloads from CustomerId; null when no customer has that id.
        /// </summary>
        public Customer Customer { get; set; }
    }

    public class CustomerWorkloadBag
    {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
    }

    public class Invoice
    {
        public int InvoiceId { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public Customer Customer { get; set; }
        /// <summary>
        /// Both links are set by DataModel.Invoices, and a Workload found here already carries its
        /// own Customer.
        /// </summary>
        public Workload Workload { get; set; }
    }

    public class Dispatch
    {
        public int DeliveryId { get; set; }
        public int InvoiceId { get; set; }
        /// <summary>
        /// Set by DataModel.Dispatches by matching InvoiceId against the cached invoices.
        /// </summary>
        public Invoice Invoice { get; set; }
    }

    public class vwDeliveryNoteCategoriesByBagSeal
    {
        public int InvoiceId { get; set; }
    }

    public class vwDeliveryNoteCategoriesByBagSeal2
    {
        public int DeliveryId { get; set; }
        public string BagSeal { get; set; }
        /// <summary>
        /// One row per bag seal of a delivery, which DeliveryNoteInfo counts as the dispatch's
        /// bags; Categories holds the category names as one string, as in "Laundry, Linen" in the
        /// tests.
        /// </summary>
        public string Categories { get; set; }
    }

    public class vwDispatchesReadyToPrint
    {
        public int DeliveryId { get; set; }
        public int CustomerId { get; set; }
        public DateTime DateCreated { get; set; }
    }

    public class vwInvoicesReadyToPrint
    {
        public int Id { get; set; }
        public int InvoiceId { get; set; }
        public int CustomerId { get; set; }
        public DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// One line of a workload's inventory; Cost is in cents and may be null.
    /// </summary>
    public class WorkloadInventory_Result
    {
        public string Category { get; set; }
        public string ItemType { get; set; }
        public string Size { get; set; }
        public int ItemCount { get; set; }
        public int BadCount { get; set; }
        /// <summary>
        /// Nullable so that a database null stays null instead of becoming 0; the invoice tests
        /// show such items left out of the totals.
        /// </summary>
        public int? Cost { get; set; }
    }

    /// <summary>
    /// Adds no members; the dispatch inventory function gets its own result type while sharing
    /// every column of the invoice one.
    /// </summary>
    public class GetWorkloadInventoryForDispatches_Result : WorkloadInventory_Result
    {
    }
}
