/*
 * Contract for fan and motor price lookups keyed by feature string, and for filling a unit's
 * supply, return and exhaust fan selections from an engine result.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Interfaces;

public interface IUnitFanRepository {
    decimal GetMotorAssemblyPrice(FeatureString fs, string fanType);
    Dictionary<string, decimal> GetMaxVfdHPConditions(FeatureString fs);
    Dictionary<string, Dictionary<string, decimal>> GetCurrentFanAndMotorPricesForFS(FeatureString fs);
    /// <summary>
    /// The Set methods return nothing; the chosen fan, motor, belt-drive flag and fan list come
    /// back through the ref arguments.
    /// </summary>
    void SetExhaustFanData(EngineResult engineResult, UnitBase unit, ref Fan ExhaustFan, ref Motor ExhaustMotor, ref bool isExhaustBeltDriven, ref List<Fan> ExhaustFanList);
    void SetReturnFanData(EngineResult engineResult, UnitBase unit, ref Fan ReturnFan, ref Motor ReturnMotor, ref bool isReturnBeltDriven, ref List<Fan> ReturnFanList);
    void SetSupplyFanData(EngineResult engineResult, UnitBase unit, ref Fan supplyFan, ref Motor supplyMotor, ref bool isSupplyBeltDriven, ref List<Fan> supplyFanList);
}
