using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Objects
{
    /// <summary>
    /// The job (order header) as the pre-mainframe checks see it: names, customer, reps, shipping
    /// and the contact who is notified before the shipment.
    /// </summary>
    public class Job
    {
        public string Name { get; set; }
        public string Number { get; set; }
        public Customer Customer { get; set; }
        public List<Rep> Reps { get; set; } = new List<Rep>();
        public string QUANOTOContact { get; set; }
        public string MarketingCode { get; set; }
        public bool Renovation { get; set; }
        public bool NewConstruction { get; set; }
        public ShippingInformation ShippingInformation { get; set; }
        public string NotifyName { get; set; }
        public string NotifyPhone { get; set; }
    }

    /// <summary>
    /// The sold-to customer of a job.
    /// </summary>
    public class Customer
    {
        public string ID { get; set; }
        public string PurchaseOrder { get; set; }
        public string Contact { get; set; }
        public Location Location { get; set; }
    }

    /// <summary>
    /// A postal address (sold to, ship to).
    /// </summary>
    public class Location
    {
        public string Address1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }

    /// <summary>
    /// A sales rep on the job; ID is the rep's position (1 = the primary rep).
    /// </summary>
    public class Rep
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Contact { get; set; }
    }

    /// <summary>
    /// Where and at what charge the job ships.
    /// </summary>
    public class ShippingInformation
    {
        public decimal Charge { get; set; }
        public Location Location { get; set; }
    }
}
