/*
 * Names the WSHP board kinds with explicit values from zero, the controller, to seven; the enum is
 * visible only within its assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls.WSHPController.Configuration;

namespace QUANOTO.UnitControls.WSHPController.Board
{
    internal enum WSHPBoardType
    {
        Controller = 0,
        ExpansionModule = 1,
        SmallModule = 2,
        HeatPumpModule = 3,
        WaterModule = 4,
        DigitalModule = 5,
        RelayModule = 6,
        GasModule = 7,
    }
}
