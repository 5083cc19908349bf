/*
 * Declares pump, motor and VFD pricing and sizing lookups, each keyed by a UnitTypeRec, on top of
 * IRepository. Horsepower lookups return a double, price lookups return pricing-record lists, and
 * GetVFDPricing returns condition and price tuples.
 */
using QUANOTO.DataAccess.Models.Pump;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.Pump;
using System.Collections.Generic;

namespace QUANOTO.DataAccess.Repository.Interfaces 
{
    public interface IPumpRepository : IRepository
    {
        double GetMinVFDHorsepower(UnitTypeRec utr, double vfdReqHP);
        double GetPumpHorsepower(UnitTypeRec utr, string pumpScope, string sizeCode);
        List<Pricing_PumpMotor> GetPumpMotorAdderPriceData(UnitTypeRec utr, string pumpScope);
        List<Pricing_PumpMotor> GetPumpMotorBasePriceData(UnitTypeRec utr, string pumpScope);
        /// <summary>
        /// priceType defaults to PumpPriceType.All.
        /// </summary>
        List<Pricing_PumpMotor> GetPumpMotorPriceData(UnitTypeRec utr, string pumpScope, PumpPriceType priceType = PumpPriceType.All);
        List<Pricing_Pump> GetPumpPriceData(UnitTypeRec utr, string pumpScope);
        List<(string condition, decimal price)> GetVFDPricing(UnitTypeRec utr, double vfdMaxHP);
    }
}
