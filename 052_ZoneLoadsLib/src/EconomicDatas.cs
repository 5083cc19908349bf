using System;

namespace ZoneLoadsLib
{
    /// <summary>
    /// Economic defaults: 20-year life and discounted cash flow, a discount rate of 8, and
    /// inflation of 3, 4, 5 and 6 for gas, oil, electricity and maintenance.
    /// </summary>
    public class EconomicDatas
    {
        /* 
        * Inputs are:  Life Span, Base Discount Rate, 
        *              Discount Cash Flow,
        *              and Inflation for all four basic utilities.
        */

        public EconomicDatas()
        {
            LifeSpan = 20.0;
            DiscountCashFlow = 20.0;
            DiscountRate = 8 ;
            GasInflation = 3.0 ;
            OilInflation = 4.0 ;
            ElectricInflation = 5.0 ;
            MaintenanceInflation = 6.0 ;
        }
        public double LifeSpan;
        public double DiscountCashFlow;
        public double DiscountRate;
        public double GasInflation;
        public double OilInflation;
        public double ElectricInflation;
        public double MaintenanceInflation;
    }
}
