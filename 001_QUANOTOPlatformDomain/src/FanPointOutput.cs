/*
 * One point on a fan curve: airflow, brake horsepower, efficiency, speed and static pressure, plus
 * a fixed efficiency conversion constant.
 */
namespace QUANOTO.Platform.Domain;

internal class FanPointOutput
{
    internal const double EfficiencyConversionFactor = 0.000157646358762354840859363;
    internal double Airflow_cfm;
    internal double Power_bhp;
    internal double Efficiency;
    internal double RPM;
    internal double StaticPressure_inwg;
}
