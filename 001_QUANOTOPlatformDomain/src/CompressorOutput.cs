/*
 * Carries one compressor's results: model names including two tandem model fields, entering and
 * leaving refrigerant streams, superheat, capacity, mass flow, power and current. Modulation is
 * kept three ways, as a fraction, as a value in ModulationUnits and as a stage number, each for
 * the operating point and its limits, and SystemID ties the result to a refrigeration system.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain;

internal class CompressorOutput
{
    internal string CompressorModel;
    internal string TandemModel1;
    internal string TandemModel2;

    internal FluidStreamOutput EnteringRefrigerant;
    internal FluidStreamOutput LeavingRefrigerant;
    internal double Superheat_dF;
    internal double CapacityTotal_btuHOUR;
    internal double MassFlow_lbmHOUR;
    internal double PowerInput_W;
    internal double Current_A;
    internal double ModulationFractionOperating;
    internal double ModulationFractionMinimum;
    internal double ModulationFractionMaximum;
    internal double ModulationValueOperating;
    internal double ModulationValueMinimum;
    internal double ModulationValueMaximum;
    internal int StageNumberOperating;
    internal int StageNumberMaximum;
    internal ModulationValueUnits ModulationUnits;
    internal RefrigerationSystemId SystemID;
}
