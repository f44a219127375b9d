/*
 * Loads the site's PostgreSQL tables, views and set-returning functions into entity objects
 * through one reflective reader over a single connection that opens on first use. Customers,
 * Workloads and Invoices are read at most once per model and kept, and each links its rows to the
 * parents it references by id. Dispatches and the view and function reads go to the database anew
 * on every access. Reading Invoices pulls in Customers and Workloads, and Dispatches pulls in
 * Invoices, so one access may run several queries in turn over the same connection until the model
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace Common
{
    /// <summary>
    /// The site's database. Each set reads its own table or view, and each call its own SQL
    /// function, once for the life of the model.
    /// </summary>
    public class DataModel : IDisposable
    {
        /// <summary>
        /// Built from the "DataModel" connection string when the model is constructed, but left
        /// closed; Read opens it the first time a query runs.
        /// </summary>
        private readonly NpgsqlConnection connection =
            new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DataModel"].ConnectionString);

        /// <summary>
        /// Each cache is filled by the first read of its property: null means not read yet, while
        /// an empty list means the table had no rows.
        /// </summary>
        private List<Customer> customers;
        private List<Workload> workloads;
        private List<Invoice> invoices;

        public IEnumerable<Customer> Customers
        {
            get { return customers ?? (customers = Read<Customer>("select * from Customers")); }
        }

        public IEnumerable<Workload> Workloads
        {
            get
            {
                if (workloads != null) return workloads;
                workloads = Read<Workload>("select * from Workloads");
                // Each workload gets the customer whose id matches, or null when none does;
                // reading Customers here may run its own query first.
                workloads.ForEach(w => w.Customer = Customers.FirstOrDefault(c => c.CustomerId == w.CustomerId));
                return workloads;
            }
        }

        public IEnumerable<Invoice> Invoices
        {
            get
            {
                if (invoices != null) return invoices;
                invoices = Read<Invoice>("select * from Invoices");
                foreach (var invoice in invoices)
                {
                    // Parents come from the cached sets, so a row whose CustomerId or WorkloadId
                    // matches nothing keeps a null link.
                    invoice.Customer = Customers.FirstOrDefault(c => c.CustomerId == invoice.CustomerId);
                    invoice.Workload = Workloads.FirstOrDefault(w => w.WorkloadId == invoice.WorkloadId);
                }
                return invoices;
            }
        }

        public IEnumerable<Dispatch> Dispatches
        {
            get
            {
                // Not cached: each access runs the query again and builds new Dispatch objects,
                // though their Invoice links point into the cached invoice list.
                var dispatches = Read<Dispatch>("select * from Dispatches");
                dispatches.ForEach(d => d.Invoice = Invoices.FirstOrDefault(i => i.InvoiceId == d.InvoiceId));
                return dispatches;
            }
        }

        public IEnumerable<CustomerWorkloadBag> CustomerWorkloadBags
        {
            // The login and view sets are read fresh on each access and get no links to other
            // rows.
            get { return Read<CustomerWorkloadBag>("select * from CustomerWorkloadBags"); }
        }

        public IEnumerable<OperatorLogin> OperatorLogins
        {
            get { return Read<OperatorLogin>("select * from OperatorLogins"); }
        }

        public IEnumerable<vwDeliveryNoteCategoriesByBagSeal> vwDeliveryNoteCategoriesByBagSeals
        {
            get { return Read<vwDeliveryNoteCategoriesByBagSeal>("select * from vwDeliveryNoteCategoriesByBagSeal"); }
        }

        public IEnumerable<vwDeliveryNoteCategoriesByBagSeal2> vwDeliveryNoteCategoriesByBagSeal2
        {
            get { return Read<vwDeliveryNoteCategoriesByBagSeal2>("select * from vwDeliveryNoteCategoriesByBagSeal2"); }
        }

        public IEnumerable<vwDispatchesReadyToPrint> vwDispatchesReadyToPrints
        {
            get { return Read<vwDispatchesReadyToPrint>("select * from vwDispatchesReadyToPrint"); }
        }

        public IEnumerable<vwInvoicesReadyToPrint> vwInvoicesReadyToPrints
        {
            get { return Read<vwInvoicesReadyToPrint>("select * from vwInvoicesReadyToPrint"); }
        }

        /// <summary>
        /// The customer login whose account GUID is the given name; none for any other name.
        /// </summary>
        public IEnumerable<CustomerLogin> GetCustomerLoginFromGuid(string accountGuid)
        {
            // A null argument is sent as an empty string, so the function gets a text value rather
            // than a database null.
            return Read<CustomerLogin>("select * from GetCustomerLoginFromGuid(@p0)", accountGuid ?? string.Empty);
        }

        public IEnumerable<GetWorkloadInventoryForDispatches_Result> GetWorkloadInventoryForDispatches(int deliveryId)
        {
            return Read<GetWorkloadInventoryForDispatches_Result>("select * from GetWorkloadInventoryForDispatches(@p0)", deliveryId);
        }

        public IEnumerable<WorkloadInventory_Result> GetWorkloadInventoryForInvoice(int invoiceId)
        {
            return Read<WorkloadInventory_Result>("select * from GetWorkloadInventoryForInvoice(@p0)", invoiceId);
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>
        /// Runs the query with its values as parameters @p0, @p1, … and fills one T a row, each
        /// column into the property of its name; PostgreSQL folds the names to lower case.
        /// </summary>
        private List<T> Read<T>(string sql, params object[] values) where T : new()
        {
            // Only a connection that is not open gets opened, so every query after the first
            // reuses it.
            if (connection.State != ConnectionState.Open) connection.Open();

            using (var command = new NpgsqlCommand(sql, connection))
            {
                // Values bind by position: values[0] becomes p0 and values[1] becomes p1, matching
                // the @p0 and @p1 placeholders; Read("... GetWorkloadInventoryForInvoice(@p0)", 7)
                // binds p0 to 7.
                for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);

                var rows = new List<T>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The new() constraint gives T the public parameterless constructor used
                        // here.
                        var row = new T();
                        for (var i = 0; i < reader.FieldCount; i++)
                        {
                            // The lookup ignores case, so a column returned as "customerid" fills
                            // CustomerId; a column with no matching public instance property is
                            // skipped.
                            var property = typeof(T).GetProperty(reader.GetName(i),
                                BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                            // A database null leaves the property at its default, such as 0 for an
                            // int or null for the int? Cost; a value whose type differs from the
                            // property's makes SetValue throw.
                            if (property != null && !reader.IsDBNull(i)) property.SetValue(row, reader.GetValue(i));
                        }
                        rows.Add(row);
                    }
                }
                // A query with no rows yields an empty list, never null.
                return rows;
            }
        }
    }
}
