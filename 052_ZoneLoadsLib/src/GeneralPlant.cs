/*
 * Names the sizes and slot positions used by the plant data classes. Each enum lists, in order,
 * what a Value array slot holds, so a member's integer value is its array index.
 */
namespace ZoneLoadsLib
{
    public class GeneralPlant
    {
        # region START
        /// <summary>
        /// MaxBoilers and MaxChillers match the ten-entry IndBoiler and IndChiller arrays.
        /// </summary>
        public const int MaxPlants = 6;
        public const int MaxBoilers = 10;
        public const int MaxChillers = 10;
        public const int nHeatRejTypes = 5;
        public const int nPHRValues = 4;
        public const int nPHRKWTonValues = 4;
        /// <summary>
        /// nPBPValues, nPCPValues and nPIBPValues equal the lengths of the Value arrays in
        /// DataPlantBlrPlt, DataPlantChlPltPar and DataPlantIndBlrPar.
        /// </summary>
        public const int nPBPValues = 6;
        public const int nPICPValues = 4;
        public const int nPCPValues = 13;
        public const int nPIBPValues = 4;
        public const int nPTSValues = 4;
        public const int nPCostValues = 2;
        public const int nPURSchedules = 3;

        /// <summary>
        /// Slot order for DataPlantHeatRej.Value, whose defaults are 65, 110, 33 and 33.
        /// </summary>
        public enum PHRIndices
        {
            XMinCondenseTemp,
            XLvgH2OTemp,
            XLvgChilledH20Temp,
            XMinH2OTowerTemp
        }

        /// <summary>
        /// Slot order for DataPlantHeatRej.KWTonValue. HeatRejTotal sums slots 1 to 3 and leaves
        /// out XWaterPump.
        /// </summary>
        public enum PHRKWTonIndices
        {
            XWaterPump,
            XTowerFan,
            XAirCooled,
            XHREfficiency
        }

        /// <summary>
        /// Twelve occupied months followed by twelve unoccupied ones, 24 in all, as many as the
        /// cells of a 2-by-12 schedule grid.
        /// </summary>
        public enum PDHWIndices
        {
            XDHWOccJan,
            XDHWOccFeb,
            XDHWOccMar,
            XDHWOccApr,
            XDHWOccMay,
            XDHWOccJun,
            XDHWOccJul,
            XDHWOccAug,
            XDHWOccSep,
            XDHWOccOct,
            XDHWOccNov,
            XDHWOccDec,
            XDHWUnoccJan,
            XDHWUnoccFeb,
            XDHWUnoccMar,
            XDHWUnoccApr,
            XDHWUnoccMay,
            XDHWUnoccJun,
            XDHWUnoccJul,
            XDHWUnoccAug,
            XDHWUnoccSep,
            XDHWUnoccOct,
            XDHWUnoccNov,
            XDHWUnoccDec
        }

        /// <summary>
        /// Same layout as PDHWIndices, used for miscellaneous electric values.
        /// </summary>
        public enum PMEIndices
        {
            XMEOccJan,
            XMEOccFeb,
            XMEOccMar,
            XMEOccApr,
            XMEOccMay,
            XMEOccJun,
            XMEOccJul,
            XMEOccAug,
            XMEOccSep,
            XMEOccOct,
            XMEOccNov,
            XMEOccDec,
            XMEUnoccJan,
            XMEUnoccFeb,
            XMEUnoccMar,
            XMEUnoccApr,
            XMEUnoccMay,
            XMEUnoccJun,
            XMEUnoccJul,
            XMEUnoccAug,
            XMEUnoccSep,
            XMEUnoccOct,
            XMEUnoccNov,
            XMEUnoccDec
        }

        /// <summary>
        /// Slot order for DataPlantBlrPlt.Value.
        /// </summary>
        public enum PBPIndices
        {
            XGasHeatVal,
            XOthrHeatVal,
            XPartLdCurve1,
            XPartLdCurve2,
            XPartLdCurve3,
            XBlrPumpRat
        }

        /// <summary>
        /// Slot order for DataPlantIndChlPar.Value, so the weight Value[1] used by
        /// TotalHeatRejection is the XChillerCapacity slot.
        /// </summary>
        public enum PICPIndices
        {
            XChillerQuantity,
            XChillerCapacity,
            XChlMinLoadRatio,
            XChillerEff
        }

        /// <summary>
        /// Slot order for DataPlantChlPltPar.Value; XChlPmpRatio is the last of the 13 slots.
        /// </summary>
        public enum PCPIndices
        {
            XCapAdjCurve11,
            XCapAdjCurve12,
            XCapAdjCurve13,
            XCapAdjCurve21,
            XCapAdjCurve22,
            XCapAdjCurve23,
            XPowAdjCurve1,
            XPowAdjCurve2,
            XPowAdjCurve3,
            XAbsChlCurve1,
            XAbsChlCurve2,
            XAbsChlCurve3,
            XChlPmpRatio
        }

        /// <summary>
        /// Slot order for DataPlantIndBlrPar.Value.
        /// </summary>
        public enum PIBPIndices
        {
            XBoilerQuantity,
            XBoilerCapacity,
            XBlrFullLoadRatio,
            XBlrElecInputRatio
        }

        /// <summary>
        /// Slot order for DataPlantThermalStorage.Value.
        /// </summary>
        public enum PTSIndices
        {
            XTSChillCapAvg,
            XTSRecStoreCap,
            XTStankCap,
            XTSChillCap
        }

        /// <summary>
        /// Slot order for DataPlantCosts.Value.
        /// </summary>
        public enum PCVIndices
        {
            XEquipCost,
            XAnnualMainCost
        }

        /// <summary>
        /// Slot order for DataPlantCosts.UtilityCode.
        /// </summary>
        public enum PURSIndices
        {
            XURSElect,
            XURSGas,
            XURSOil
        }
        #endregion
    }
}
