/*
 * Plain record of internal static pressure results: public fields only, set by callers. Each
 * airstream (outdoor, return, exhaust and supply) has its own total field next to its component
 * fields.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class ISPOutputs
    {
        public double nDamperDp;
        public double nRATurnDp;
        public double nReturnPosDp;
        public double nReturnExpDp;
        public double nSATurn;
        public double nSADischDp;
        public double nPreFilterFV;
        public short iPreFilterQty;
        public double nCoilFilterDp;
        public double nCoilFilterFV;
        public short iCoilFilterQty;
        public double nFinalFilterDp;
        public double nFinalFilterFV;
        public short iFinalFilterQty;
        public string sError;
        /// <summary>
        /// OATotal is stored, not derived, so nothing here makes it equal the sum of the OA fields
        /// after it; the same holds for RATotal, EATotal and SATotal.
        /// </summary>
        public double OATotal;
        public double OAFilters;
        public double OADamper;
        public double OAOpening;
        public double OAHeatWheel;
        public double OAHeatWheelFilters;
        public double OAHeatWheelFiltersFV;
        public double OAEcon;
        public double RATotal;
        public double RAESP;
        public double RAOpening;
        public double RAEcon;
        public double EATotal;
        public double EAHeatWheel;
        public double EAHeatWheelFilters;
        public double EAHeatWheelFiltersFV;
        public double EADamper;
        public double SATotal;
        /// <summary>
        /// The field keeps the _Renamed suffix as written.
        /// </summary>
        public double SAFilters_Renamed;
        public double SACoil;
        public double SAHeater;
        public double SAOpening;
    }
}
