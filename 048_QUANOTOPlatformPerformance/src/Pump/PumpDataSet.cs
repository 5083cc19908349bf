using QUANOTO.Platform.Domain.Interface;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Pump
{
    internal class PumpDataSet: IPumpDataSet
    {
        #region Properties
        /// <summary>
        /// Pump Curve data points
        /// </summary>
        public List<IPumpPoint> DataPoints { get; set; } = new();

        /// <summary>
        /// Pump impeller trimmed data
        /// </summary>
        public List<IPumpPoint> TrimmedImpellerDataPoints { get; set; } = new();
 
        /// <summary>
        /// Holds the system curve data points -> either targeted (Set by the Pump Design Target Class)
        /// or calculated by the fluid stream information (Set by Pump Engineering) depending on the design strategy 
        /// </summary>
        public List<IPumpPoint> SystemCurve { get; set; } = new();

        public double ImpellerDiameterPercentage 
        {
            get
            {
                // 101 is returned when no trimmed curve exists yet.
                double ImpellerDiameterMaxPercentAllowed =  101;
                double ImpellerMaxPercentDia = ImpellerDiameterMaxPercentAllowed;
                if(TrimmedImpellerDataPoints.Any())
                    ImpellerMaxPercentDia = TrimmedImpellerDataPoints.First().ImpellerDiameter_in / DataPoints.Max(p => p.ImpellerDiameter_in)*100.0;
                return ImpellerMaxPercentDia;
            }
        }
        #endregion
    }
}
