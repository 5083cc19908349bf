using QUANOTO.DataAccess;
using QUANOTO.FeatureStrings;
using System;
using System.Data;

namespace QUANOTO.Ecat.SystemPerformance
{
    /// <summary>
    /// Holds no state; both methods take a SystemProperties. GetUnitDefaults fills sp.ud from the
    /// catalog's unit defaults; UpdateConditionsPreFan changes nothing.
    /// </summary>
    public class CalculationEngine
    {
        public CalculationEngine()
        {
        }

        /// <summary>
        /// Copies the catalog's default row for sp's feature string into sp.ud. Empty cells read
        /// as 0; without a matching row sp.ud is left as it was.
        /// </summary>
        public void GetUnitDefaults(SystemProperties sp)
        {
            DataRow row = sp.GetUnitDefaultsRow();
            if (row == null) return;
            float F(string column) => float.TryParse(row[column].ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0f;

            var ud = sp.ud ??= new UnitDefaults();
            ud.sUnitSize = row["Model"].ToString();
            ud.sDescription = row["Description"].ToString();
            ud.sCabinetSize = row["CabinetSize"].ToString();
            ud.sCabinetFlow = row["CabinetFlow"].ToString();
            ud.nCabWidth = F("CabWidth");
            ud.nCabHeight = F("CabHeight");
            ud.nMiscWatts = F("MiscWatts");
            ud.lCondDefaultCFM = (int)F("CondDefaultCFM");
            ud.nCondWatts = F("CondWatts");
            ud.iNumCondMotors = (short)F("NumCondMotors");
            ud.nCondHP = F("CondHP");
            ud.nReturnSP = F("ReturnSP");
            ud.nStdESP = F("StdESP");
            ud.nMaxESP = F("MaxESP");
            ud.nMaxTSP = F("MaxTSP");
            ud.lEvapDefaultCFM = (int)F("EvapDefaultCFM");
            ud.lEvapMaxCFM = (int)F("EvapMaxCFM");
            ud.lEvapMinCFM = (int)F("EvapMinCFM");
            ud.nEvapFaceArea = F("EvapFaceArea");
            ud.iEvapRows = (short)F("EvapRows");
            ud.nMinSuctionTemp = F("MinSuctionTemp");
            ud.nMaxSuctionTemp = F("MaxSuctionTemp");
            ud.nMinflFPS = F("MinflFPS");
            ud.nMaxflFPS = F("MaxflFPS");
            ud.nMaxAmps = F("MaxAmps");
        }

        public void UpdateConditionsPreFan(SystemProperties sp)
        {

        }
    }
}
