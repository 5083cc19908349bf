/*
 * Parts a validation applies to, with 0–9 fixed; FanSupply, FanReturn and FanExhaust follow by
 * position as 10–12, which are separate values from SupplyFan (5), ExhaustFan (6) and ReturnFan
 * (7).
 */
namespace QUANOTO.Platform.Domain
{
    public enum ValidationComponent
    {
        Heater = 0,
        RefrigerantToWaterHeatExchanger = 1,
        RefrigerantToAirHeatExchanger = 2,
        RefrigerationPackage = 3,
        Unit = 4,
        SupplyFan = 5,
        ExhaustFan = 6,
        ReturnFan = 7,
        AirToHotWaterHeatExchanger = 8,
        AirToChilledWaterHeatExchanger = 9,
        FanSupply,
        FanReturn,
        FanExhaust,
        RefrigerantPackageAirToAir = RefrigerationPackage,
    }
}
