/*
 * Holds integer codes for engineering unit categories, plus a per-category unit count.
 */
namespace QUANOTO.Ecat.Performance.Utilities.EngineeringConstants;


/// <summary>
/// Token variations for numeric units.
/// </summary>
internal class UnitTypesConst
{
    /// <summary>
    /// Category codes run contiguously from 0 to 16, one per category; a new category would take
    /// 17.
    /// </summary>
    internal const int Temperature = 0;
    internal const int Power = 1;
    internal const int Length = 2;
    internal const int FlowRate = 3;
    internal const int Pressure = 4;
    internal const int Area = 5;
    internal const int Velocity = 6;
    internal const int Weight = 7;
    internal const int Volume = 8;
    internal const int Density = 9;
    internal const int Percent = 10;
    internal const int Viscosity = 11;
    internal const int Conductivity = 12;
    internal const int Enthalpy = 13;
    internal const int SurfaceTension = 14;
    internal const int SpecificHeat = 15;
    internal const int ThermalResistance = 16;
    /// <summary>
    /// A count, not a category code, despite sitting among them.
    /// </summary>
    internal const int NumOfUnitsPerType = 50;

}
