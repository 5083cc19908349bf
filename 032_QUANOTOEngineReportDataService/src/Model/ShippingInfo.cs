/*
 * Extends Address with shipping terms: carrier text, zone, freight, required date, shipping charge
 * and integer ship-method flags. OrderHeaderORGRBB.TotalBill reads ShippingCharge or Freight from
 * it.
 */
using System;

namespace QUANOTO.Engine.Report.DataService.Model;

public class ShippingInfo : Address
{
    public string Ship { get; set; }
    public string Via { get; set; }
    public string ShipZone { get; set; }
    public decimal Freight { get; set; }
    public DateTime ReqShipDate { get; set; }
    public decimal ShippingCharge { get; set; }
    public int ShipMethodAllowed { get; set; }
    public int ShipMethodThirdParty { get; set; }
    public int ShipMethodPPDAdd { get; set; }
}
