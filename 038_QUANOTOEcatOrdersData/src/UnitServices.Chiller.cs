/*
 * Maps a chiller's inputs onto the general OrderDetail insert and update, so chillers are stored
 * in the same table and through the same statements as other units. Each wrapper renames the
 * chiller values to the general parameters, truncates the outdoor-air flow to an int, and fills
 * every other general parameter with 0, an empty string, false or DateTime.MinValue. No database
 * work happens in this file. The update wrapper also carries the part-load bulbs and the fan
 * speeds, which the insert wrapper passes as 0 and as empty strings.
 */
using QUANOTO.Ecat.Domain.Objects;
using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        /// <summary>
        /// Inserts a chiller's OrderDetail line (AddChiller): jobID is the order's GUID and itemNo
        /// the job id. The chiller's air, water and loop values go to the OrderDetail columns of
        /// the same meaning (ventilation air as mixed air, chilled water as cooling fluid, hot
        /// water as heating fluid, the building loop as the piping columns) through the unit
        /// insert; the values OrderDetail has no column for (filters, condenser, pump, tank and
        /// warranty entries) are not stored. Returns the new line's GUID, or null.
        /// </summary>
        public static Guid? InsertUnit(Guid jobID, int itemNo, short ordQty, string productDesc, string tag,
            decimal listPrice, decimal specialPrice, string specialInfo,
            int sVentSCFM, float sVentDB, float sVentWB, float wVentDB, float wVentWB,
            int sReturnSCFM, float sReturnDB, float sReturnWB, float wReturnDB, float wReturnWB,
            float sOaSCFM, float sOaDB, float sOaWB, float wOaDB, float wOaWB, int unitModification,
            float sSafESP, float sRetESP, float sFilterSP, string cwFluid, float cwGPM, float cwGlyPer, float cwEnteringWater,
            string chFluid, float chGPM, float chGlyPer, float chEnteringWater, float aq_PressureDrop, int filterQty,
            string pipeFluid, float condenserGlyPer, float condenserEwt, float condenserGpm, float condenserPressureDrop,
            float filterSize, int pumpFilterQty, int filterChangeTime, float unusedWasteWaterGPM, short sizeCategory,
            string unitType, bool premiumCoatingOption, int weight, string association, string furtherInstruction,
            string outputData, int width, int height, float pumpFeetHead, string pumpType1U, string pumpType2U,
            string bldgTerminal, float externalTankPressure, int airVent, int airSeparator, int expansionTank,
            float chillerWaterGPM, float chillerPressureDrop, float chillerMinimumLoopTemp, float chillerMaximumLoopTemp,
            float chillerExternalVolume, float waterFillVolume, float systemWaterVolume, decimal pipingPrice,
            DateTime vfdwarantyStartDate, float altitude, float compressorModulationFraction, float chillerLWT,
            string stockOrderID = "", string modelID = "", decimal multiplier = 1M, string availableDate = "",
            List<OrderDetailTagDTO> orderDetailTags = null)
        {
            // Named arguments keep each chiller value on the intended general parameter even
            // though the positions differ. sVent goes to the mixed-air cooling bulbs, wVent to the
            // heat* mixed-air bulbs and sReturn/wReturn to the ra* values. chillerLWT goes to
            // coollwt and CompCap takes compressorModulationFraction. sOaSCFM is a float, and the
            // (int) cast truncates toward zero, so 1250.9 is stored as 1250 and -0.5 as 0. Only
            // the stock order, model, multiplier, available date and tags are optional, and they
            // pass straight through. Part-load bulbs and fan speeds go in as 0 and "".
            return InsertUnit(
                orderGuid: jobID, jobID: itemNo, ordQty: ordQty, productDesc: productDesc, tag: tag,
                listPrice: listPrice, specialPrice: specialPrice, specialInfo: specialInfo, cfm: sVentSCFM,
                madb: sVentDB, mawb: sVentWB, heatmadb: wVentDB, heatmawb: wVentWB, oacfm: (int)sOaSCFM, oadb: sOaDB,
                oawb: sOaWB, heatoadb: wOaDB, heatoawb: wOaWB, racfm: sReturnSCFM, radb: sReturnDB, rawb: sReturnWB,
                heatradb: wReturnDB, heatrawb: wReturnWB, evapbypass: 0, supplysp: sSafESP, returnsp: sRetESP,
                dirtsp: sFilterSP, fltype: cwFluid, coolgpm: cwGPM, glyper: cwGlyPer, coolTemp: cwEnteringWater,
                preheatfltype: "", preheatglylper: 0, preheattemp: 0, preheatgpm: 0, preheatpsig: 0, heatmincfm4vav: 0,
                heatinladb: 0, heatfltype: chFluid, heatglylper: chGlyPer, heattemp: chEnteringWater, heatgpm: chGPM,
                heatpsig: 0, oacfmbypass: 0, heatoacfmbypass: 0, excfm: 0, exhbycfm: 0, heatexcfm: 0, heatexhbycfm: 0,
                hwtype: 0, unitid: "", conditionschanged: false, totalWeight: weight, rfcurbspecial1: "",
                rfcurbspecial2: "", rloutputdata: outputData, baseLength: 0, totallength: 0, coollwt: chillerLWT,
                supplyfandata: "", returnfandata: "", hwalt: "", split1Length: 0, split2Length: 0, returnBypass: 0,
                reheatTemp: 0, partNo: "", optExCfm: 0, coolGPM2: chillerWaterGPM, buildPD: chillerPressureDrop,
                initTemp: chillerMinimumLoopTemp, finalTemp: chillerMaximumLoopTemp,
                externalVol: chillerExternalVolume, pipingOpWeight: waterFillVolume,
                pipingShipWeight: systemWaterVolume, pipingPrice: pipingPrice, unit_ShipDate: DateTime.MinValue,
                unit_Type: unitType, unit_Size: "", airFlow: "", voltage: "", assembly: "", wiring: "", painting: "",
                unit_Length: 0, unit_Height: height, unit_Width: width, rail: "", unitSpa: "", wheel_Model: "",
                totalModule: 0, listPriceM1: 0, listPriceM2: 0, listPriceM3: 0, listPriceM4: 0, listPriceM5: 0,
                listPriceM6: 0, listPriceM7: 0, listPriceM8: 0, listPriceM9: 0, listTotal: 0, tDirtDP: 0, tFilterDp: 0,
                tCoolDp: 0, tHeatDp: 0, tReheatDp: 0, tWheelDp: 0, totalDp1: 0, totalDp2: 0, oadb0: 0, oawb0: 0,
                oadb1: 0, oawb1: 0, radb0: 0, rawb0: 0, radb1: 0, rawb1: 0, sacfm: 0, RABPCFM: 0, MXBPCFM: 0,
                DesireDB0: 0, RelHM: 0, SAESP: 0, EAESP: 0, Altitude: altitude, ReturnFanData_2: "", PR2_Code: "",
                HeatGPM2: 0, HeatBuildPD: 0, HeatInitTemp: 0, HeatFinalTemp: 0, HeatExternalVol: 0,
                HeatPipingOpWeight: 0, HeatPipingShipWeight: 0, HeatPipingPrice: 0, ReducedCFM: 0, ReducedOACFM: 0,
                ReducedMADB: 0, ReducedMAWB: 0, V208: 0, OutsideSP: 0, ExhaustSP: 0, OAESP: 0, EXAESP: 0,
                DraftUnit: false, CompCap: compressorModulationFraction, SplitSysID: "", HeatSizing: 0,
                DischargeLoss: 0, SuctionLoss: 0, LiquidLoss: 0, LineSizeData: "", FLLeavingTemp: 0, WSE_Operation: 0,
                WSE_FLTemp: 0, DesireGasDB0: 0, MinVAVSP: 0, preheatlvtemp: 0, optElectricPreheat: 0, sst: 0,
                reducedMADBHeat: 0, reducedMAWBHeat: 0, selectedFanSpeed: "", selectedFanSpeedPartialLoad: "",
                stockOrderID: stockOrderID, modelID: modelID, multiplier: multiplier, availableDate: availableDate,
                orderDetailTags: orderDetailTags);
        }

        /// <summary>
        /// Updates a chiller's OrderDetail line (UpdateChiller), with the columns InsertUnit's
        /// chiller overload writes and the part-load bulbs and fan speeds.
        /// </summary>
        public static void UpdateUnit(int jobID, int itemNo, short ordQty, string productDesc, string tag,
            decimal listPrice, decimal specialPrice, string specialInfo,
            int sVentSCFM, float sVentDB, float sVentWB, float wVentDB, float wVentWB,
            int sReturnSCFM, float sReturnDB, float sReturnWB, float wReturnDB, float wReturnWB,
            float sOaSCFM, float sOaDB, float sOaWB, float wOaDB, float wOaWB, int unitModification,
            float sSafESP, float sRetESP, float sFilterSP, string cwFluid, float cwGPM, float cwGlyPer, float cwEnteringWater,
            string chFluid, float chGPM, float chGlyPer, float chEnteringWater, float aq_PressureDrop, int filterQty,
            string pipeFluid, float condenserGlyPer, float condenserEwt, float condenserGpm, float condenserPressureDrop,
            float filterSize, int pumpFilterQty, int filterChangeTime, float unusedWasteWaterGPM, short sizeCategory,
            string unitType, bool premiumCoatingOption, int weight, string association, string furtherInstruction,
            string outputData, int width, int height, float pumpFeetHead, string pumpType1U, string pumpType2U,
            string bldgTerminal, float externalTankPressure, int airVent, int airSeparator, int expansionTank,
            float chillerWaterGPM, float chillerPressureDrop, float chillerMinimumLoopTemp, float chillerMaximumLoopTemp,
            float chillerExternalVolume, float waterFillVolume, float systemWaterVolume, decimal pipingPrice,
            DateTime vfdwarantyStartDate, float altitude, float partLoadCoolingDB, float partLoadCoolingWB, float compressorModulationFraction,
            float chillerLWT, float partLoadHeatingDB, float partLoadHeatingWB, string selectedFanSpeed,
            string selectedFanSpeedPartialLoad)
        {
            // This uses the same mapping as the insert wrapper but keys the row by jobID and
            // itemNo instead of an order GUID. It adds partLoadCoolingDB/WB as ReducedMADB/MAWB,
            // partLoadHeatingDB/WB as ReducedMADBHeat/MAWBHeat, and the two fan-speed strings. No
            // tag list is passed, so the general update receives its default of null. The zeros
            // and empty strings here are sent like real values; nothing is skipped because it is
            // blank.
            UpdateUnit(
                jobID: jobID, itemNo: itemNo, ordQty: ordQty, productDesc: productDesc, tag: tag, listPrice: listPrice,
                specialPrice: specialPrice, specialInfo: specialInfo, cfm: sVentSCFM, madb: sVentDB, mawb: sVentWB,
                heatmadb: wVentDB, heatmawb: wVentWB, oacfm: (int)sOaSCFM, oadb: sOaDB, oawb: sOaWB, heatoadb: wOaDB,
                heatoawb: wOaWB, racfm: sReturnSCFM, radb: sReturnDB, rawb: sReturnWB, heatradb: wReturnDB,
                heatrawb: wReturnWB, evapbypass: 0, supplysp: sSafESP, returnsp: sRetESP, dirtsp: sFilterSP,
                fltype: cwFluid, coolgpm: cwGPM, glyper: cwGlyPer, coolTemp: cwEnteringWater, preheatfltype: "",
                preheatglylper: 0, preheattemp: 0, preheatgpm: 0, preheatpsig: 0, heatmincfm4vav: 0, heatinladb: 0,
                heatfltype: chFluid, heatglylper: chGlyPer, heattemp: chEnteringWater, heatgpm: chGPM, heatpsig: 0,
                oacfmbypass: 0, heatoacfmbypass: 0, excfm: 0, exhbycfm: 0, heatexcfm: 0, heatexhbycfm: 0, hwtype: 0,
                unitid: "", conditionschanged: false, totalWeight: weight, rfcurbspecial1: "", rfcurbspecial2: "",
                rloutputdata: outputData, baseLength: 0, totallength: 0, coollwt: chillerLWT, supplyfandata: "",
                returnfandata: "", hwalt: "", split1Length: 0, split2Length: 0, returnBypass: 0, reheatTemp: 0,
                partNo: "", optExCfm: 0, coolGPM2: chillerWaterGPM, buildPD: chillerPressureDrop,
                initTemp: chillerMinimumLoopTemp, finalTemp: chillerMaximumLoopTemp,
                externalVol: chillerExternalVolume, pipingOpWeight: waterFillVolume,
                pipingShipWeight: systemWaterVolume, pipingPrice: pipingPrice, unit_ShipDate: DateTime.MinValue,
                unit_Type: unitType, unit_Size: "", airFlow: "", voltage: "", assembly: "", wiring: "", painting: "",
                unit_Length: 0, unit_Height: height, unit_Width: width, rail: "", unitSpa: "", wheel_Model: "",
                totalModule: 0, listPriceM1: 0, listPriceM2: 0, listPriceM3: 0, listPriceM4: 0, listPriceM5: 0,
                listPriceM6: 0, listPriceM7: 0, listPriceM8: 0, listPriceM9: 0, listTotal: 0, tDirtDP: 0, tFilterDp: 0,
                tCoolDp: 0, tHeatDp: 0, tReheatDp: 0, tWheelDp: 0, totalDp1: 0, totalDp2: 0, oadb0: 0, oawb0: 0,
                oadb1: 0, oawb1: 0, radb0: 0, rawb0: 0, radb1: 0, rawb1: 0, sacfm: 0, RABPCFM: 0, MXBPCFM: 0,
                DesireDB0: 0, RelHM: 0, SAESP: 0, EAESP: 0, Altitude: altitude, ReturnFanData_2: "", PR2_Code: "",
                HeatGPM2: 0, HeatBuildPD: 0, HeatInitTemp: 0, HeatFinalTemp: 0, HeatExternalVol: 0,
                HeatPipingOpWeight: 0, HeatPipingShipWeight: 0, HeatPipingPrice: 0, ReducedCFM: 0, ReducedOACFM: 0,
                ReducedMADB: partLoadCoolingDB, ReducedMAWB: partLoadCoolingWB, V208: 0, OutsideSP: 0, ExhaustSP: 0,
                OAESP: 0, EXAESP: 0, DraftUnit: false, CompCap: compressorModulationFraction, SplitSysID: "",
                HeatSizing: 0, DischargeLoss: 0, SuctionLoss: 0, LiquidLoss: 0, LineSizeData: "", FLLeavingTemp: 0,
                WSE_Operation: 0, WSE_FLTemp: 0, DesireGasDB0: 0, MinVAVSP: 0, preheatlvtemp: 0, optElectricPreheat: 0,
                sst: 0, ReducedMADBHeat: partLoadHeatingDB, ReducedMAWBHeat: partLoadHeatingWB,
                selectedFanSpeed: selectedFanSpeed, selectedFanSpeedPartialLoad: selectedFanSpeedPartialLoad);
        }
    }
}
