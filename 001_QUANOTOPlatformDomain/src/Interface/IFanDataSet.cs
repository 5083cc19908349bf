/*
 * A fan curve at one RPM: data point, stall line and system curve lists, plus peak static, free
 * delivery and minimum pre-stall points and blocked-duct static pressure.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IFanDataSet
    {
        List<IFanPoint> DataPoints { get; }
        List<IFanPoint> StallLine { get; }
        List<IFanPoint> SystemCurve { get; }
        double RPM { get; }
        IFanPoint StaticPressureBaseMaxPoint { get; }
        IFanPoint AirflowFreeDeliveryPoint { get; }
        IFanPoint MinimumAirFlowBeforeStall { get; }
        double BlockedDuctStaticPressure { get; }

    }
}
