/*
 * Supplies an Order Form report that is filled entirely with fixed sample values. The constructor
 * sets every header string and then builds a three-row OrderDetail list, so a template can render
 * without any data source. Blank fields are set to "" rather than left null, so text binding never
 * meets a null header value. Prices and commissions are plain strings and nothing here computes
 * them.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class NewOrderFormModel : QuanotoBaseReportModel
{

    public string SoldToInformation { get; set; }
    public string ShipToInformation { get; set; }
    public string Date { get; set; }
    public string JobName { get; set; }
    public string CustomerPO { get; set; }
    public string CustomerNumber { get; set; }
    public string ShopOrderNumber { get; set; }
    public string RepNumberOne { get; set; }
    public string RepNumberTwo { get; set; }
    public string RepNumberThree { get; set; }
    public string Action { get; set; }
    public string ShipAllowance { get; set; }
    public string Notify { get; set; }
    public string MarketingCode { get; set; }
    public string RequiredShipDate { get; set; }
    public string JobNo { get; set; }
    public string QUANOTOContact { get; set; }
    public string CustomerContact { get; set; }
    public string Rep1Com { get; set; }
    public string Rep2Com { get; set; }
    public string Rep3Com { get; set; }
    public string ShipVia { get; set; }
    public string ShippingZone { get; set; }
    public List<NewOrderFormDetail> OrderDetail { get; set; }

    /// <summary>
    /// The header fields are set in this order, and the detail rows are attached last. Rep1Com
    /// through Rep3Com are strings and are not added up anywhere, so nothing makes them total 100.
    /// </summary>
    public NewOrderFormModel() : base("Order Form")
    {
        SoldToInformation = "";
        ShipToInformation = "";
        Date = "05/09/2019";
        JobName = "Orcas Island PH3";
        CustomerPO ="";
        CustomerNumber ="";
        ShopOrderNumber ="";
        RepNumberOne ="";
        RepNumberTwo = "";
        RepNumberThree = "";
        Action = "Release To Production";
        ShipAllowance ="Allowed";
        Notify ="48 Hours Before Delivery @ Phone No:";
        MarketingCode = "";
        RequiredShipDate = "Line Specific";
        JobNo ="1.25.19";
        QUANOTOContact = "";
        CustomerContact = "";
        Rep1Com = "100";
        Rep2Com ="0";
        Rep3Com ="0";
        ShipVia = "";
        ShippingZone = "";
        // A private helper builds the rows, so every new instance gets its own list.
        OrderDetail = InitiateOrderDetails();
    }

    /// <summary>
    /// Each row's ExtPrice is a literal string that is not derived from Qty times UnitNetEach, so
    /// changing Qty changes nothing else on the row.
    /// </summary>
    private List<NewOrderFormDetail> InitiateOrderDetails()
    {
        return new List<NewOrderFormDetail>
        {
            new NewOrderFormDetail
            {
                Qty = 1,
                PartNumber = "1",
                TagUnit= "HP-01",
                Description = "Sample Description 1 ",
                UnitNetEach = "12516152",
                ExtPrice = "1505.2035"
            },
            new NewOrderFormDetail
            {
                Qty = 2,
                PartNumber = "4",
                TagUnit= "HP-02",
                Description = "Sample Description 1212 ",
                UnitNetEach = "12512",
                ExtPrice = "15035"
            },
            new NewOrderFormDetail
            {
                Qty = 1,
                PartNumber = "3",
                TagUnit= "HP-04",
                Description = "Sample Description 02511 ",
                UnitNetEach = "12512351",
                ExtPrice = "150554"
            },
        };
    }

}
