/*
 * Records one balancing iteration of an air-cooled condenser bank: coil airflow and pressure drop,
 * the fan operating point, the convergence fraction, head pressure set point against value, and
 * whether balance was reached.
 */
namespace QUANOTO.Platform.Domain;

internal class CondenserBankAirCooledBalanceIterationOutput
{
    internal double OutdoorHeatExchangersAirflow_cfm;
    internal string CondenserBankName;
    internal double CondenserBankConvergenceFraction;
    internal double OutdoorHeatExchangersPressureDrop_inwg;
    internal double FanStaticPressure_inwg;
    internal double FanAirflow_cfm;
    internal double FanRPM;
    internal bool IsBalanced;
    internal double HeadPressureSetPoint;
    internal double HeadPressureValue;
}
