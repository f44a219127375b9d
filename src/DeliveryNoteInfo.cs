/*
 * Builds the printable delivery note for one dispatch: it parses the id, loads the dispatch with
 * its invoice, workload and customer from DataModel, formats the company lines from Settings and
 * gathers the note's bag-seal rows from the view. Everything is set once in the constructor and
 * exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

/// <summary>
/// The delivery note of the dispatch whose DeliveryId the value names, read as RootDispatch reads
/// it; a value that names no dispatch leaves every field empty.
/// </summary>
public class DeliveryNoteInfo
{
    public DeliveryNoteInfo(string dispatchId)
    {
        // Set before any early return, so a failed lookup still gives an empty time string and an
        // empty item list, while the other strings stay null and the count stays 0.
        DispatchTime = string.Empty;
        DeliveryNoteItem = new List<vwDeliveryNoteCategoriesByBagSeal2>();

        int deliveryId;
        // A null or non-numeric value such as "abc" returns here without touching the database.
        if (!int.TryParse(dispatchId, out deliveryId)) return;

        using (var model = new DataModel())
        {
            // Reading Dispatches also loads invoices, workloads and customers over the same
            // connection, so the links used below are already joined.
            var dispatch = model.Dispatches.FirstOrDefault(f => f.DeliveryId == deliveryId);
            if (dispatch == null) return;

            var workload = dispatch.Invoice.Workload;
            var customer = dispatch.Invoice.Customer;

            DispatchId = deliveryId.ToString();
            // An empty or null Reference falls back to the workload id, so workload 2, which has
            // no reference, prints "2".
            Prelist = string.IsNullOrEmpty(workload.Reference) ? workload.WorkloadId.ToString() : workload.Reference;

            CompanyAddress = string.Format("{0} / {1}", Settings.CompanyAddress, Settings.CompanyPhone);
            CompanyEmailAddress = string.Format("Email: {0}", Settings.CompanyEmail);
            CompanyVATnumber = string.Format("VAT Number: {0}", Settings.CompanyVatNumber);

            DispatchDate = workload.DateCreated;
            // The time is the moment the note is built, not a stored value, while the date comes
            // from the workload.
            DispatchTime = DateTime.Now.ToShortTimeString();

            CustomerName = customer.Name;
            CustomerAddressLine1 = customer.AddressLine1;
            CustomerAddressLine2 = customer.AddressLine2;
            CustomerAddressCity = customer.AddressCity;
            CustomerAddressPostCode = customer.AddressPostCode;

            DeliveryNoteItem = model.vwDeliveryNoteCategoriesByBagSeal2.Where(b => b.DeliveryId == deliveryId).ToList();
            // One view row per bag seal, so dispatch 1 with two rows shows 2.
            NumberOfBagsInDispatch = DeliveryNoteItem.Count;
        }
    }

    public string DispatchId { get; private set; }
    public string Prelist { get; private set; }
    public string CompanyAddress { get; private set; }
    public string CompanyEmailAddress { get; private set; }
    public string CompanyVATnumber { get; private set; }
    public DateTime DispatchDate { get; private set; }
    public string DispatchTime { get; private set; }
    public string CustomerName { get; private set; }
    public string CustomerAddressLine1 { get; private set; }
    public string CustomerAddressLine2 { get; private set; }
    public string CustomerAddressCity { get; private set; }
    public string CustomerAddressPostCode { get; private set; }
    public List<vwDeliveryNoteCategoriesByBagSeal2> DeliveryNoteItem { get; private set; }
    public int NumberOfBagsInDispatch { get; private set; }
}
