/*
 * Holds energy results for one operating mode: efficiency ratios, coil and unit capacities in Btu
 * per hour, and power inputs in watts. Every field starts as NaN, so a value never computed stays
 * distinguishable from zero.
 */
namespace QUANOTO.Platform.Domain;

internal class UnitOperatingModeEnergyOutput
{
    internal double EER = double.NaN;
    internal double COP = double.NaN;
    internal double COPNoDefost = double.NaN;

    /// <summary>
    /// Gross, net and no-defrost variants are separate fields; nothing here derives one from
    /// another, so each must be assigned on its own.
    /// </summary>
    internal double CapacityCoilLatent_btuHR = double.NaN;
    internal double CapacityCoilSensibleGross_btuHR = double.NaN;
    internal double CapacityCoilSensibleNet_btuHR = double.NaN;
    internal double CapacityCoilTotalGross_btuHR = double.NaN;
    internal double CapacityCoilTotalGrossNoDefrost_btuHR = double.NaN;
    internal double CapacityCoilTotalNet_btuHR = double.NaN;
    internal double CapacityCoilTotalNetNoDefrost_btuHR = double.NaN;
    internal double CapacityUnitLatent_btuHR = double.NaN;
    internal double CapacityUnitSensibleGross_btuHR = double.NaN;
    internal double CapacityUnitSensibleNet_btuHR = double.NaN;
    internal double CapacityUnitTotalGross_btuHR = double.NaN;
    internal double CapacityUnitTotalGrossNoDefrost_btuHR = double.NaN;
    internal double CapacityUnitTotalNet_btuHR = double.NaN;
    internal double CapacityUnitTotalNetNoDefrost_btuHR = double.NaN;
    internal double SupplyFanHeat_btuHOUR = double.NaN;
    /// <summary>
    /// Total and component power figures are independent fields and are not summed here.
    /// </summary>
    internal double PowerInput_W = double.NaN;
    internal double PowerInputFan_W = double.NaN;
    internal double PowerCompressor_W = double.NaN;
    internal double PowerCondenser_W = double.NaN;
    internal double PowerControlCircuit_W = double.NaN;
    internal double PowerIndoorFan_W = double.NaN;
    internal double PowerIndoorPump_W = double.NaN;
    internal double PowerPumpPenalty_W = double.NaN;
}
