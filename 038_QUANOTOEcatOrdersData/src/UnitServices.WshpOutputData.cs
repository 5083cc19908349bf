/*
 * Builds one delimited output record for a water-source heat pump selection by filling a 241-slot
 * string array and passing it to GetRLOutputDataString. The full-load rating is the main source:
 * it supplies fan figures, air pressure drops, cooling and heating coil states, nameplate
 * electrical data and weights. The operating conditions supply airflows, entering air states and
 * condenser water data. The feature string supplies voltage, options and the AHRI, listing model
 * and KAIC lookups. An optional part-load rating fills a separate block near the end of the array.
 * Each value sits at a fixed index, so a slot's position is what identifies the field.
 */
using System;
using System.Data;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Domain;
using System.Linq;
using QUANOTO.Utility.Objects;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Extension;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Domain.Objects;
using ECatCoil = QUANOTO.Platform.Performance.ECatCoil;
using HeatFlowCoil = QUANOTO.Platform.Performance.FinAndTubeRefrigerantHeatExchanger_Heatflow1;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        public static string GetRlOutputData_WSHP(UnitRating unitRatingFullLoad, OperatingConditions oc, WSHPFeatureString fs, string tag, FanSpeed selectedFanSpeedFullLoad, FanSpeed selectedFanSpeedPartLoad, UnitRating unitRatingPartLoad = null)
        {
            // Takes the first staged-fan performance row whose fan speed matches the selected
            // full-load speed. FirstOrDefault yields null when no row matches, and the
            // null-conditional yields null when the rating itself is null.
            UnitPerformanceForStagedFans ucommonFullLoad = unitRatingFullLoad?.UnitPerformanceNumbersForStagedFansList.Where(f => f.FanSpeed == selectedFanSpeedFullLoad).FirstOrDefault();
            UnitPerformanceForStagedFans ucommonPartLoad = null;
            // The part-load row is looked up only when a part-load rating is supplied; otherwise
            // it stays null and the part-load block further down is skipped.
            if (unitRatingPartLoad != null)
            {
                ucommonPartLoad = unitRatingPartLoad.UnitPerformanceNumbersForStagedFansList.Where(f => f.FanSpeed == selectedFanSpeedPartLoad).FirstOrDefault();
            }
            // With no operating conditions, no full-load rating or an empty fan list, no record is
            // built and the caller gets an empty string instead.
            if (oc == null || unitRatingFullLoad == null || !unitRatingFullLoad.FanList.Any()) { return String.Empty; }
            // Indexes 0 through 240 are available and assignments reach 239. Any index this method
            // never assigns, such as 3, 5, 12 or 240, stays null in the array handed on.
            string[] arData = new string[241];
            arData[0] = fs.FullFeatureString;
            arData[1] = tag;
            // Joins the filter face velocity with the sum of both filter quantities, for example
            // 450.5 and 4 + 2 gives "450.50 fpm / 6". Without coil filters the same layout is kept
            // with zeros: "0.00 fpm / 0".
            arData[2] = unitRatingFullLoad.UnitComponents.CoilFilters != null ?
                String.Format("{0:0.00} fpm / {1:0}", unitRatingFullLoad.UnitComponents.CoilFilters.FaceVelocity, unitRatingFullLoad.UnitComponents.CoilFilters.Filter1Qty + unitRatingFullLoad.UnitComponents.CoilFilters.Filter2Qty) :
                String.Format("{0:0.00} fpm / {1:0}", 0, 0);
            arData[4] = String.Format("{0:0}", oc.Altitude);
            arData[6] = String.Format("{0:0.00}", oc.Summer.RA.Drybulb);
            arData[7] = String.Format("{0:0.00}", oc.Summer.RA.Wetbulb);
            arData[8] = String.Format("{0}", Math.Round(unitRatingFullLoad.UnitWeight.OperatingWeight, 0));
            arData[9] = String.Format("{0:0}", oc.Summer.MA.ACFM);

            // Each speed's available static pressure, static pressure and rpm start as "NA". They
            // keep that value unless the fan list has a valid fan of that speed.
            string noFan = "NA";
            string lowFanASP = noFan;
            string MedFanASP = noFan;
            string highFanASP = noFan;
            string lowFanSP = noFan;
            string MedFanSP = noFan;
            string highFanSP = noFan;
            string highFanRPM = noFan;
            string MedFanRPM = noFan;
            string lowFanRPM = noFan;
            // Invalid fans are ignored. If two valid fans share a speed, the later one in the list
            // overwrites the earlier one's values.
            foreach (FanDTO fanDTO in unitRatingFullLoad.FanList)
            {
                if (fanDTO.IsValid)
                {
                    if (fanDTO.SpeedType == FanSpeed.High)
                    {
                        highFanASP = fanDTO.AvailableSp.ToString("0.00");
                        highFanSP = fanDTO.Sp.ToString("0.00");
                        highFanRPM = fanDTO.Rpm.ToString();
                    }
                    if (fanDTO.SpeedType == FanSpeed.Medium)
                    {
                        MedFanASP = fanDTO.AvailableSp.ToString("0.00");
                        MedFanSP = fanDTO.Sp.ToString("0.00");
                        MedFanRPM = fanDTO.Rpm.ToString();
                    }
                    if (fanDTO.SpeedType == FanSpeed.Low)
                    {
                        lowFanASP = fanDTO.AvailableSp.ToString("0.00");
                        lowFanSP = fanDTO.Sp.ToString("0.00");
                        lowFanRPM = fanDTO.Rpm.ToString();
                    }
                }
            }
            // Always lists speeds low, medium, high. For example, a list with only a valid high
            // fan of 0.5 available static pressure gives "NA/NA/0.50 (Low/Med/High)".
            arData[10] = String.Format("{0}/{1}/{2} ({3}/{4}/{5})", lowFanASP, MedFanASP, highFanASP, "Low", "Med", "High");
            arData[11] = String.Format("{0:0}", oc.Summer.RA.ACFM);
            arData[13] = String.Format("{0:0.00}", oc.Summer.OA.Drybulb);
            arData[14] = String.Format("{0:0.00}", oc.Summer.OA.Wetbulb);
            // Each pressure-drop slot (15 to 20) takes the first entry of its classification. When
            // no entry of that classification exists, the slot is left null.
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.Filter).Count() > 0)
            {
                arData[15] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.Filter).First().PressureDropValue);
            }
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.FreeCoolingCoil).Count() > 0)
            {
                arData[16] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.FreeCoolingCoil).First().PressureDropValue);
            }
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.WSECoil).Count() > 0)
            {
                arData[17] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.WSECoil).First().PressureDropValue);
            }
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.HeatRecovery).Count() > 0)
            {
                arData[18] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.HeatRecovery).First().PressureDropValue);
            }
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.HeatingCoil).Count() > 0)
            {
                arData[19] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.HeatingCoil).First().PressureDropValue);
            }
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.CoolingCoil).Count() > 0)
            {
                arData[20] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.CoolingCoil).First().PressureDropValue);
            }
            // Same low/medium/high layout as slot 10, but with total static pressure instead of
            // available static pressure.
            arData[21] = String.Format("{0}/{1}/{2} ({3}/{4}/{5})", lowFanSP, MedFanSP, highFanSP, "Low", "Med", "High");
            // Cooling capacities come from the staged-fan row chosen for the selected full-load
            // speed. Coil air states come from the cooling DX package's indoor coil list.
            arData[22] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.GrossCapacity_Total);
            arData[23] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.NetCapacity_Total);
            arData[24] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.GrossCapacity_Sensible);
            arData[25] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.NetCapacity_Sensible);
            arData[26] = String.Format("{0:0.00}", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.EnteringAirTemperatures.Drybulb);
            arData[27] = String.Format("{0:0.00}", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.EnteringAirTemperatures.Wetbulb);
            arData[28] = String.Format("{0:0.00}", oc.Summer.MA.Drybulb);
            arData[29] = String.Format("{0:0.00}", oc.Summer.MA.Wetbulb);
            arData[30] = String.Format("{0:0.00}", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingAirTemperatures.Drybulb);
            arData[31] = String.Format("{0:0.00}", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingAirTemperatures.Wetbulb);
            arData[32] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.UnitLeavingAir.Drybulb);
            arData[33] = String.Format("{0:0.00}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.UnitLeavingAir.Wetbulb);
            // Describes only the first fan in the list: its quantity, its model text, and its
            // brake horsepower each. The model text goes through the Left extension together with
            // the index of its last hyphen.
            arData[34] = String.Format("{0} x {1} @ {2:0.00} BHP Ea.", unitRatingFullLoad.FanList[0].Qty, unitRatingFullLoad.FanList[0].Model.ToString().Left(unitRatingFullLoad.FanList[0].Model.ToString().LastIndexOf("-")), unitRatingFullLoad.FanList[0].Bhp);
            // The rpm values come from the same fan loop, so a speed without a valid fan shows
            // "NA" here too.
            arData[35] = String.Format("{0}/{1}/{2} rpm ({3}/{4}/{5})", lowFanRPM, MedFanRPM, highFanRPM, "Low", "Med", "High");

            // The first indoor coil's concrete type decides where velocity and airflow are read
            // from, because the two coil types expose them under different property names. Any
            // other coil type, or an empty list, leaves slot 39 empty. Face area is still written
            // in every branch.
            if (unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.Any() && unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList[0] is ECatCoil)
            {
                ECatCoil ic = (ECatCoil)unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList[0];
                arData[38] = string.Format("{0:0.0} ft² ", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.FaceArea, ic.RowsDeep, ic.FinsPerInch);
                arData[39] = String.Format("{0:0.0} fpm / {1:0} CFM", ic.AirVelocity_ftMIN, ic.Airflow_ACFM);
            }
            else if (unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.Any() && unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList[0] is HeatFlowCoil)
            {
                HeatFlowCoil ic = (HeatFlowCoil)unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList[0];
                arData[38] = string.Format("{0:0.0} ft²", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.FaceArea);
                arData[39] = String.Format("{0:0.0} fpm / {1:0} CFM", ic.VelocityAirSide_ftMIN, ic.Airflow_acfm);
            }
            else
            {
                arData[38] = String.Format("{0:0.0} ft²", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.FaceArea);
                arData[39] = string.Empty;
            }
            arData[41] = String.Format("{0:0.0}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.UnitEER);
            // A "208" voltage is written as the dual rating "208/230". For example, phase 3 and
            // frequency 60 give "208/230/3/60"; any other voltage is written as given.
            if (fs.UnitDetails.UnitVoltage == "208")
            {
                arData[43] = String.Format("{0}/{1}/{2}", "208/230", fs.UnitDetails.UnitPhase, fs.UnitDetails.UnitFrequency);
            }
            else
            {
                arData[43] = String.Format("{0}/{1}/{2}", fs.UnitDetails.UnitVoltage, fs.UnitDetails.UnitPhase, fs.UnitDetails.UnitFrequency);
            }
            // FLA, MCA and MOP come from the nameplate calculation values. When those values are
            // missing, all three slots read "N/A".
            if (unitRatingFullLoad.Nameplate.CalculationValues != null)
            {
                arData[44] = String.Format("{0:0.0}", unitRatingFullLoad.Nameplate.CalculationValues.FLA);
                arData[45] = String.Format("{0:0.0}", unitRatingFullLoad.Nameplate.CalculationValues.MCA);
                arData[46] = String.Format("{0:0}", unitRatingFullLoad.Nameplate.CalculationValues.MOP);
            }
            else
            {
                arData[44] = String.Format("{0:0}", "N/A");
                arData[45] = String.Format("{0:0}", "N/A");
                arData[46] = String.Format("{0:0}", "N/A");
            }

            // The cooling piping loop's drop stays zero when there is no cooling piping package.
            // The same value is added again in the water-side economizer block, so it must be set
            // before that block runs.
            double PressureDrop = 0;
            if (unitRatingFullLoad.UnitComponents.PipingPackageRooftop_Cooling != null)
            {
                // 2.3067227168724758 converts psi to feet of water head, which matches the "ft"
                // unit written into slot 47.
                PressureDrop = unitRatingFullLoad.UnitComponents.PipingPackageRooftop_Cooling.PrimaryLoop.PD_Total_psi * 2.3067227168724758;
            }
            double condenserPressureDrop = unitRatingFullLoad.UnitComponents.DXPackage_Cooling.OutdoorHXList.PressureDrop * 2.3067227168724758;
            // Reports the condenser flow together with the combined water-side head. For example,
            // a 5 psi condenser drop plus a 1 psi piping drop gives 6 × 2.3067 ≈ 13.84 ft.
            arData[47] = String.Format("{0} / {1:0.00} ft", oc.Summer.CondenserGPM, condenserPressureDrop + PressureDrop);
            arData[48] = String.Format("{0:0.00} / {1:0.00} °F", unitRatingFullLoad.UnitComponents.DXPackage_Cooling.OutdoorHXList.EnteringWaterTemperatures.FluidTemperature, unitRatingFullLoad.UnitComponents.DXPackage_Cooling.OutdoorHXList.LeavingWaterTemperatures.FluidTemperature);

            // Next free column within the electrical blocks at 50, 70, 80, 90 and 100.
            int cntr = 0;
            if (unitRatingFullLoad.Nameplate.Components != null)
            {
                if (unitRatingFullLoad.Nameplate.Components.Any() == true)
                {
                    // Compressors and fan motors fill consecutive columns 0, 1, 2 … of the blocks
                    // starting at 50, 70, 80, 90 and 100, in the order the nameplate lists them.
                    foreach (Component component in unitRatingFullLoad.Nameplate.Components.Where(component => component.ComponentType.Equals(ElectricalComponentType.Compressor) || component.ComponentType.Equals(ElectricalComponentType.FanMotor)))
                    {
                        arData[50 + cntr] = String.Format("{0:0}", component.Quantity);
                        arData[70 + cntr] = String.Format("{0:0}", component.Voltage);
                        arData[80 + cntr] = String.Format("{0:0}", component.Phase);
                        arData[90 + cntr] = String.Format("{0:0}", component.RPM_nominal);
                        arData[100 + cntr] = String.Format("{0}", component.Amps_RunLoad);
                        cntr++;
                    }
                    // Runs after the compressor and fan-motor loop, so its fixed column 4
                    // overwrites whatever a fifth compressor or fan motor wrote there. Slot 64,
                    // horsepower, is filled only here. With several supply fans, the last one
                    // wins.
                    foreach (Component component in unitRatingFullLoad.Nameplate.Components.Where(component => component.ComponentType.Equals(ElectricalComponentType.SupplyFan)))
                    {
                        arData[54] = String.Format("{0:0}", component.Quantity);
                        arData[64] = String.Format("{0}", component.HP_nominal);
                        arData[74] = String.Format("{0:0}", component.Voltage);
                        arData[84] = String.Format("{0:0}", component.Phase);
                        arData[94] = String.Format("{0:0}", component.RPM_nominal);
                        arData[104] = String.Format("{0}", component.Amps_FullLoad);
                    }
                }
            }
            // The reheat slots are filled only for a positive reheat capacity and stay null
            // otherwise. The capacity is scaled by 0.001 into MBH, so 24400 becomes "24 MBH".
            if (ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.ReheatCapacity > 0)
            {
                arData[110] = String.Format("{0:0} MBH", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.ReheatCapacity * 0.001);
                arData[111] = String.Format("{0:0.00} °F / {1:0.00} °F", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.ReheatLeavingAir.Drybulb, ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.ReheatLeavingAir.Wetbulb);
                arData[112] = String.Format("{0:0}", ucommonFullLoad.UnitPerformanceNumbers.CoolingMode.ReheatLeavingAir.PsychPoint.RelativeHumidity);
            }
            // A positive concentration is appended to the fluid name, as "<fluid> - 25%";
            // otherwise only the fluid name is written.
            if (oc.Summer.CondenserFluidConcentionPercent > 0)
            {
                arData[114] = String.Format("{0} - {1}%", oc.Summer.CondenserFluid.ToString(), oc.Summer.CondenserFluidConcentionPercent);
            }
            else
            {
                arData[114] = String.Format("{0}", oc.Summer.CondenserFluid.ToString());
            }
            // Slot 118 is cleared here and may be overwritten below with the winter return-air
            // state when the unit has a heat pump.
            arData[115] = String.Empty;
            arData[116] = String.Empty;
            arData[117] = String.Empty;
            arData[118] = String.Empty;
            // The AHRI rating comes from GetAhriDTO, called with the feature string and a null
            // second argument.
            arData[119] = GetAhriDTO(fs, null).Rating;
             arData[139] = GetListingModel(fs);
            arData[140] = String.Format("None");
            arData[141] = String.Empty;
            arData[142] = String.Empty;
            arData[143] = String.Empty;
            arData[144] = String.Empty;
            arData[145] = String.Empty;
            arData[146] = String.Empty;
            arData[147] = String.Empty;
            arData[148] = String.Empty;
            // Heat pump units fill the winter and heating fields from the heat-pump DX package.
            // Without a heat pump, the heating slots from 149 to 157, 164, 169, 171 and 172 stay
            // null.
            if (fs.UnitOptions.Has_HeatPump)
            {
                arData[149] = String.Format("{0:0.0}°F DB / {1:0.00}°F WB", oc.Winter.OA.Drybulb, oc.Winter.OA.Wetbulb);
                arData[118] = String.Format("{0:0.0}°F DB / {1:0.00}°F WB", oc.Winter.RA.Drybulb, oc.Winter.RA.Wetbulb);
                arData[150] = String.Format("Heat Pump");
                // The indoor coil's total capacity is divided by 1000 to report MBH.
                arData[151] = String.Format("{0:0.0} MBH", unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.Capacity_Total / 1000);
                arData[152] = String.Empty;
                arData[153] = String.Format("{0:0.0}°F DB / {1:0.00}°F WB", unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.EnteringAirTemperatures.Drybulb, unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.EnteringAirTemperatures.Wetbulb);
                arData[154] = String.Format("{0:0.0}°F DB / {1:0.00}°F WB", unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.LeavingAirTemperatures.Drybulb, unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.LeavingAirTemperatures.Wetbulb);
                arData[155] = String.Empty;
                arData[156] = String.Empty;
                arData[157] = String.Format("{0}", ucommonFullLoad.UnitPerformanceNumbers.HeatingMode.UnitCOP);
                arData[164] = String.Format("{0}", unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXCFM);
                // Reports the temperature rise past the heat-pump coil: the unit's leaving drybulb
                // minus the coil's leaving drybulb. For example, 98.0 and 95.5 give "2.5°F DB".
                arData[169] = String.Format("{0:0.0}°F DB", ucommonFullLoad.UnitPerformanceNumbers.HeatingMode.UnitLeavingAir.Drybulb - unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.IndoorHXList.LeavingAirTemperatures.Drybulb);
                double PressureDropHeat = 0;
                // A NaN heating piping drop is treated like a missing package, so the heating head
                // then includes only the condenser drop.
                if (unitRatingFullLoad.UnitComponents.PipingPackageRooftop_Heating != null && !double.IsNaN(unitRatingFullLoad.UnitComponents.PipingPackageRooftop_Heating.PrimaryLoop.PD_Total_psi))
                {
                    PressureDropHeat = unitRatingFullLoad.UnitComponents.PipingPackageRooftop_Heating.PrimaryLoop.PD_Total_psi * 2.3067227168724758;
                }
                // Uses the same psi-to-feet factor and summing as the cooling water figures in
                // slot 47, this time with winter flow and the heat-pump package.
                double condenserPressureDropHeat = unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.OutdoorHXList.PressureDrop * 2.3067227168724758;
                arData[171] = String.Format("{0} / {1:0.00} ft", oc.Winter.CondenserGPM, condenserPressureDropHeat + PressureDropHeat);
                arData[172] = String.Format("{0:0.00} / {1:0.00} °F", unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.OutdoorHXList.EnteringWaterTemperatures.FluidTemperature, unitRatingFullLoad.UnitComponents.DXPackage_HeatPump.OutdoorHXList.LeavingWaterTemperatures.FluidTemperature);
            }
            arData[158] = String.Empty;
            arData[159] = String.Empty;
            arData[160] = String.Empty;
            arData[161] = String.Empty;
            arData[162] = String.Format("{0}", Math.Round(unitRatingFullLoad.UnitWeight.ShippingWeight, 0));
            arData[163] = String.Empty;
            arData[165] = String.Empty;
            arData[166] = String.Empty;
            arData[167] = String.Empty;
            arData[168] = String.Empty;
            arData[170] = String.Empty;
            // Like the other pressure drops, slot 173 stays null when no exhaust entry exists.
            if (unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.Exhaust).Count() > 0)
            {
                arData[173] = String.Format("{0:0.00} in. wg", unitRatingFullLoad.AirPressureDrops.Where(pd => pd.Classification == PDType.Exhaust).First().PressureDropValue);
            }
            arData[174] = Get_WSHP_KAIC(fs);
            arData[175] = String.Empty;
            arData[176] = String.Empty;
            arData[177] = String.Empty;
            arData[178] = String.Empty;
            arData[179] = String.Empty;
            arData[180] = String.Empty;
            arData[181] = String.Empty;
            arData[182] = String.Empty;
            arData[183] = String.Empty;
            arData[184] = String.Empty;
            arData[185] = String.Empty;
            arData[186] = String.Empty;
            arData[187] = String.Empty;
            arData[188] = String.Empty;
            arData[189] = String.Empty;
            arData[190] = String.Empty;
            arData[191] = String.Empty;
            arData[192] = String.Empty;
            arData[193] = String.Empty;
            arData[194] = String.Empty;
            arData[195] = String.Empty;
            arData[196] = String.Empty;
            arData[197] = String.Empty;
            arData[198] = String.Empty;
            arData[199] = String.Empty;
            // Economizer slots 200 to 206 hold their own label, a pipe character, and the value.
            // Without a water-side economizer package they stay null. Capacities are divided by
            // 1000 for MBH.
            if (unitRatingFullLoad.UnitComponents.WSEPackage != null)
            {
                arData[200] = String.Format("Operation Type:| Independent");
                arData[201] = String.Format("Capacity Total/Sens (MBH):| {0:0.00}/{1:0.00}", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.Capacity_Total / 1000, unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.Capacity_Sensible / 1000);
                arData[202] = String.Format("Entering Air DB/WB (ºF):| {0:0.00}/{1:0.00}", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.EnteringAirTemperatures.Drybulb, unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.EnteringAirTemperatures.Wetbulb);
                arData[203] = String.Format("Leaving Air DB/WB (ºF):| {0:0.00}/{1:0.00}", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.LeavingAirTemperatures.Drybulb, unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.LeavingAirTemperatures.Wetbulb);
                // Adds the cooling piping drop computed earlier, which is zero without a cooling
                // piping package, to the economizer coil's fluid pressure drop.
                arData[204] = String.Format("GPM/Water PD:| {0}/{1:0.00} ft", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXGPM, unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.Fluid_PD + PressureDrop);
                arData[205] = String.Format("Ent/Lv Water Temp (ºF):| {0:0.00}/{1:0.00}", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.EnteringWaterTemperature, unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.LeavingWaterTemperature);
                // The row, fin and face-area description needs a HeatFlowCoil as the first
                // economizer coil; any other first coil leaves slot 206 empty.
                if (unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.Any() && unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList[0] is HeatFlowCoil)
                {
                    HeatFlowCoil FreeCoolingCoil = (HeatFlowCoil)unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList[0];
                    arData[206] = String.Format("Water Side Econ Coil:| {0:0.0} ft² / {1:0} Rows / {2:0} fpi", unitRatingFullLoad.UnitComponents.WSEPackage.IndoorHXList.Air_FaceArea, FreeCoolingCoil.RowsCoil, FreeCoolingCoil.FinsPerInchCoil);
                }
                else
                {
                    arData[206] = String.Empty;
                }
            }
                
            arData[207] = String.Empty;
            arData[208] = String.Empty;
            arData[209] = String.Empty;
            arData[210] = String.Empty;
            arData[211] = String.Empty;
            arData[212] = String.Empty;
            arData[213] = String.Empty;
            arData[214] = String.Empty;
            arData[215] = String.Empty;
            arData[216] = String.Empty;
            // The part-load block, slots 217 to 227, mirrors the full-load entering, capacity and
            // leaving fields. It uses the part-load rating and the staged-fan row chosen for the
            // part-load fan speed. Without a part-load rating these slots stay null.
            if (unitRatingPartLoad != null)
            {
                UnitPerformance ucommon = ucommonPartLoad.UnitPerformanceNumbers;
                arData[217] = String.Format("{0:0.00}", unitRatingPartLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.EnteringAirTemperatures.Drybulb);
                arData[218] = String.Format("{0:0.00}", unitRatingPartLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.EnteringAirTemperatures.Wetbulb);
                arData[219] = String.Format("{0:0.00}", unitRatingPartLoad.UnitComponents.DXPackage_Cooling.IndoorHXCFM);
                arData[220] = String.Format("{0:0.00}", ucommon.CoolingMode.GrossCapacity_Total);
                arData[221] = String.Format("{0:0.00}", ucommon.CoolingMode.NetCapacity_Total);
                arData[222] = String.Format("{0:0.00}", ucommon.CoolingMode.GrossCapacity_Sensible);
                arData[223] = String.Format("{0:0.00}", ucommon.CoolingMode.NetCapacity_Sensible);
                arData[224] = String.Format("{0:0.00}", unitRatingPartLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingAirTemperatures.Drybulb);
                arData[225] = String.Format("{0:0.00}", unitRatingPartLoad.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingAirTemperatures.Wetbulb);
                arData[226] = String.Format("{0:0.00}", ucommon.CoolingMode.UnitLeavingAir.Drybulb);
                arData[227] = String.Format("{0:0.00}", ucommon.CoolingMode.UnitLeavingAir.Wetbulb);
            }
            arData[228] = String.Empty;
            arData[229] = String.Empty;
            arData[230] = String.Empty;
            arData[231] = String.Empty;
            arData[232] = String.Empty;
            arData[233] = String.Empty;
            arData[234] = String.Empty;
            arData[235] = String.Empty;
            arData[236] = String.Empty;
            arData[237] = String.Empty;
            arData[238] = String.Empty;
            arData[239] = String.Empty;


            // The filled array, blanks and nulls included, is passed whole to
            // GetRLOutputDataString, whose result is this method's return value.
            return GetRLOutputDataString(arData);
        }
    }
}
