/*
 * Declares fan and VFD pricing queries keyed on a UnitTypeRec: fan horsepower and prices, motor
 * pricing, VFD horsepower limits and VFD pricing. VFD types are listed per fsType instead.
 */
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Models.UnitData;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IFanRepository : IRepository
    {
        decimal GetFanHorsepower(UnitTypeRec unitType,string fanType,string sizeCode);
        Dictionary<string, decimal> GetFanPrices(UnitTypeRec unitType, string fanType);
        /// <summary>
        /// Each tuple carries the item code, description and cost of one motor.
        /// </summary>
        List<(string ItemCode, string Description, decimal Cost)> GetFanMotorPricing(UnitTypeRec unitType, string motorSizeCode, string fanType);
        Dictionary<string, decimal> GetMaxVfdHpConditions(UnitTypeRec unitType);
        /// <summary>
        /// Takes the required horsepower and returns a single decimal horsepower.
        /// </summary>
        decimal GetMinVFDHorsepower(UnitTypeRec unitType, decimal vfdReqHP);
        /// <summary>
        /// Each tuple pairs an item code with its maximum horsepower and cost.
        /// </summary>
        List<(string ItemCode, decimal MaxHorsepower, decimal Cost)> GetVFDPricing(UnitTypeRec unitType, decimal vfdMaxHP);
        List<VFDType> GetVFDType(string fsType);
    }
}
