/*
 * Holds one fan curve at a given RPM and inlet air: the data points, stall line and system curve
 * as point lists, plus the free-delivery, maximum static pressure and minimum pre-stall points and
 * the blocked-duct pressure.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain;

internal class FanDataSetOutput
{
    internal FanPointOutput AirflowFreeDeliveryPoint;
    internal PsychrometricPointOutput AirInlet;
    internal List<FanPointOutput> DataPoints;
    internal List<FanPointOutput> StallLine;
    internal List<FanPointOutput> SystemCurve;
    internal double RPM;
    internal FanPointOutput StaticPressureBaseMaxPoint;
    internal FanPointOutput MinimumAirflowBeforeStall;
    internal double BlockedDuctMaxStaticPressure_inwg;
}
