/*
 * Turns one rated chiller unit into a single output record. A fixed 242-slot string array is
 * filled from the unit rating, the summer operating conditions and the feature string, then passed
 * to GetRLOutputDataString, whose result is returned. Each slot's number, not the order of
 * writing, decides where a value lands, so sections fill slots out of sequence and a few slots are
 * written more than once, with the last write winning. GetInputRules, AddComponent and GetAhriDTO
 * supply the part-load flow setting, the electrical component entries and the rating text, and
 * AddComponent receives the same array. Slots that no branch reaches are still null when the array
 * is handed on.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects.Maths;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using QUANOTO.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary> Provides static methods to help the ICF export send off information. 
    /// </summary>
    public partial class UnitServices
    {
        #region RlICFOutputdata
        /// <summary>
        /// Reads geometry, weights, performance, nameplate and part-load points from ur, fluid and
        /// ambient inputs from oc.Summer, and option codes from fs.
        /// ur.UnitComponents.DXPackage_Cooling and its compressor and indoor heat exchanger lists
        /// are dereferenced without null checks, so they must be populated.
        /// </summary>
        public static string GetRlOutputData(UnitRating ur, OperatingConditions oc, ChillerUnitFeatureString fs, string tag, IEnumerable<Pump> pumpData)
        {
            // Indices 0 through 241 are valid, and 241 is the highest slot written, so a new field
            // past that needs a larger array.
            var itemList = new string[242];
            itemList[0] = fs.FullFeatureString;           //0
            itemList[1] = tag;                            //1

            #region GetCratingCount
            // cratingList and qList are parallel: the count for the name at position k sits at
            // qList[k], and names keep the order in which they first appear.
            List<string> cratingList = new List<string>();
            List<int> qList = new List<int>();

            foreach (ICompressor com in ur.UnitComponents.DXPackage_Cooling.CompressorList)
            {
                // For compressors named A, A, B the lists end as [A, B] and [2, 1].
                if (cratingList.Contains(com.Name))
                {
                    qList[cratingList.IndexOf(com.Name)] += 1;
                }
                else
                {
                    cratingList.Add(com.Name);
                    qList.Add(1);
                }
            }
            // The slot is reset to empty, then one "count x name" piece is appended per distinct
            // name in first-seen order, so the example above gives "2 x A" followed directly by "1
            // x B".
            itemList[2] = string.Empty;
            for (int index = 0; index < cratingList.Count; index++)
            {
                itemList[2] += qList[index] + " x " + cratingList[index];
            }
            
            #endregion

            #region PartAssignment

            //Assignments - The below items do not corrispond to the text file in order.
            //24 - this is outdoor air drybulb
            //26 - altitude
            //27 - unit voltage/phase/frequency
            //28 - mop
            //29 - fla
            //30 - mca
            //35 - iplv result
            //36 - iplv cop
            //40 - outdoor air wetbulb
            //42 - building pressure drop psi
            //43 - external volume
            //44 - minimum loop temp
            //45 - maximum loop temp
            //46 - cooling fluid flowrate building side gpm
            //47 - manifold size
            //53-59 - electrical components
            //170-197 - compressor voltage information
            //200-215 - iplv header and some other data

            itemList[3] = string.Format("{0:0}", ur.UnitDrawings.UnitLength);                                   //3
            // Dimensions are written as whole numbers with "{0:0}", so 120.6 gives "121".
            itemList[4] = string.Format("{0:0}", ur.UnitDrawings.UnitWidth);                                    //4
            itemList[5] = string.Format("{0:0}", ur.UnitDrawings.UnitHeight);                                  //5



            // Base weights come from the unit, and pump assemblies are added on top only when
            // fitted.
            double shippingWeight = ur.UnitWeight.ShippingWeight;
            double operatingWeight = ur.UnitWeight.OperatingWeight;

            
            if(ur.UnitComponents.PrimaryPump != null)
            {
                // Each pump adds its own weight, its motor weight, and the VFD weight times a VFD
                // count. For shipping the count is read from the pump's VfdQuantity, and for
                // operating it is read from the motor's VfdQty.
                shippingWeight = shippingWeight + ur.UnitComponents.PrimaryPump.Weight + ur.UnitComponents.PrimaryPump.Motor.Weight + ur.UnitComponents.PrimaryPump.VfdQuantity * ur.UnitComponents.PrimaryPump.Motor.VfdWeight;
                operatingWeight = operatingWeight + ur.UnitComponents.PrimaryPump.Weight + ur.UnitComponents.PrimaryPump.Motor.Weight + ur.UnitComponents.PrimaryPump.Motor.VfdQty * ur.UnitComponents.PrimaryPump.Motor.VfdWeight;
            }
            if(ur.UnitComponents.SecondaryPump != null)
            {
                shippingWeight = shippingWeight + ur.UnitComponents.SecondaryPump.Weight + ur.UnitComponents.SecondaryPump.Motor.Weight + ur.UnitComponents.SecondaryPump.VfdQuantity * ur.UnitComponents.SecondaryPump.Motor.VfdWeight;
                operatingWeight = operatingWeight + ur.UnitComponents.SecondaryPump.Weight + ur.UnitComponents.SecondaryPump.Motor.Weight + ur.UnitComponents.SecondaryPump.Motor.VfdQty * ur.UnitComponents.SecondaryPump.Motor.VfdWeight;
            }

            // Rounded to whole pounds, so 4523.6 gives "4524 lbs.".
            itemList[6] = string.Format("{0} lbs.", Math.Round(shippingWeight, 0));           //6
            itemList[7] = string.Format("{0} lbs.", Math.Round(operatingWeight, 0));           //7


            #region UnitInformation

            // Slot 9 is always the fixed text "100%".
            itemList[9] = "100%";                                                                           //9
            // Total net capacity is multiplied by 1/12000 and then rounded to four significant
            // digits, so 1,200,000 becomes about 100 before rounding.
            itemList[10] = MathFunctions.RoundSignificantDigits(ur.UnitPerformanceNumbers.CoolingMode.NetCapacity_Total * 0.0000833333333333333, 4);           //10
            // Power values are multiplied by 0.001 before rounding, so 85,000 becomes 85.
            itemList[11] = MathFunctions.RoundSignificantDigits(ur.UnitPerformanceNumbers.CoolingMode.PowerConsumed * .001, 4);                     //11
            itemList[12] = MathFunctions.RoundSignificantDigits(ur.UnitPerformanceNumbers.CoolingMode.PowerCompressors * .001, 4);                  //12
            itemList[13] = MathFunctions.RoundSignificantDigits(ur.UnitPerformanceNumbers.CoolingMode.PowerCondenser * .001, 4);                     //13
            itemList[14] = MathFunctions.RoundSignificantDigits(ur.UnitPerformanceNumbers.CoolingMode.UnitEER, 4);                                       //14
            // Slot 8 is written after slots 9 to 14, and only the index matters, not the order.
            itemList[8] = fs.UnitDetails.RefrigerantType;               //8


            #endregion

            // Only the first indoor heat exchanger's model name is reported.
            itemList[16] = ur.UnitComponents.DXPackage_Cooling.IndoorHXList[0].ModelName;                 //16

            #region GetSettings

            // Converts the rules returned for this feature string to InputRules, and only the
            // part-load minimum flow is used below.
            var inputRules = GetInputRules(fs).To<InputRules>();

            #endregion

            // Rounded to two decimals, so 12.346 gives "12.35".
            itemList[238] = Math.Round(inputRules.Chiller_FlowRate_Min_PartLoad, 2).ToString();           //238

            #region Get17 Fluid
            //Water Type
            if (oc.Summer.ChillerFluid == WaterType.Water)
            {
                // Plain water reports just the enum name. Any other fluid is prefixed with the
                // glycol percentage, so a percentage of 30 gives "30% " followed by the fluid's
                // enum name.
                itemList[17] = oc.Summer.ChillerFluid.ToString();        //17
            }
            else
            {
                itemList[17] = string.Format("{0}% {1}", oc.Summer.ChillerGlycolPercent, oc.Summer.ChillerFluid.ToString());  //17
            }
            #endregion

            itemList[18] = MathFunctions.RoundSignificantDigits(oc.Summer.ChillerGPM, 4);               //18
            // Entering temperature comes from the inputs, and leaving temperature comes from the
            // rating.
            itemList[19] = Math.Round(oc.Summer.ChillerEWT, 2).ToString();                              //19
            itemList[20] = Math.Round(ur.UnitPerformanceNumbers.CoolingMode.UnitLeavingWater.FluidTemperature, 2).ToString();        //20
            // Fixed text written for every unit.
            itemList[21] = "0.00010";                                                                       //21

            #region RemovedDobuleByDay

            // Pressure drop across the unit's own heat exchangers only.
            double pressureDrop = ur.UnitComponents.DXPackage_Cooling.IndoorHXList.PressureDrop;          //unit hx PD
            

            // Shows the drop and the same drop times 2.3067227..., each rounded to three
            // significant digits, so a drop of 10 is paired with 23.067 before rounding. This is
            // formatted before the piping drops are added below, so slot 22 never includes them.
            itemList[22] = string.Format("{0} / {1}", MathFunctions.RoundSignificantDigits(pressureDrop, 3), MathFunctions.RoundSignificantDigits(pressureDrop * 2.3067227168724758, 3));


            // Slot 239 is written only for units without the pump option, and only when the
            // primary loop reports more than 0.01 of drop. Otherwise slot 239 stays null.
            if (fs.UnitOptions.Has_Pump == false)
            {
                if (ur.UnitComponents.PipingPackageChiller.PrimaryLoop.PD_Total_psi > 0.01)
                {
                    // Adds both the primary and secondary piping loop drops to the heat exchanger
                    // drop, so slot 239 is the unit-plus-piping figure in the same two-number
                    // format as slot 22.
                    pressureDrop += ur.UnitComponents.PipingPackageChiller.PrimaryLoop.PD_Total_psi + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.PD_Total_psi;
                    itemList[239] = string.Format("{0} / {1}", MathFunctions.RoundSignificantDigits(pressureDrop, 3), MathFunctions.RoundSignificantDigits(pressureDrop * 2.3067227168724758, 3));
                }                
            }
            #endregion



            // Freezing temperature of the leaving-side fluid, rounded to two decimals.
            itemList[23] = Math.Round(ur.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingWaterTemperatures.FluidProperties.FreezingTemperature, 2).ToString();     //23
            // The "0.0" pattern always keeps one decimal, so 95 is written "95.0 ºF DB".
            itemList[24] = string.Format("{0:0.0} ºF DB", Math.Round(oc.Summer.OA.Drybulb, 1));             //24
            itemList[40] = string.Format("{0:0.0} ºF WB", Math.Round(oc.Summer.OA.Wetbulb, 1));             //40


            #region QuestionnerVersion

            // string.Contains here is a substring test against the letter list, so a single-letter
            // code such as "L" or "F" selects the legacy branch. The same pattern is used for
            // every code check below.
            if ("LF".Contains(fs.Gen))            //Legacy
            {
                // For legacy units, circuit 1's limit comes first from the F7 code, and F17 only
                // decides between 25 and 40 ºF when F7 is not in the list. The slot is chosen by
                // the _maxCratingCount field rather than a literal index.
                if ("DEFGHJKL".Contains(fs.F7))              //Standard Capacity
                {
                    itemList[_maxCratingCount] = "Circuit 1 to 0 ºF";
                }
                else if ("CEGJ".Contains(fs.F17))            //High Capacity and >= 140TXH
                {
                    itemList[_maxCratingCount] = "Circuit 1 to 25 ºF";
                }
                else
                {
                    itemList[_maxCratingCount] = "Circuit 1 to 40 ºF";              //High Capacity and == 130TXH
                }

                //////////////////////////////DUAL CIRCUIT////////////////////
                if ("HJKL".Contains(fs.F7))                  //Standard Capacity
                {
                    // Circuit 2 checks a narrower F7 list (H, J, K, L) than circuit 1. F7 codes D
                    // to G give circuit 1 0 ºF but fall through to the F17 test for circuit 2.
                    itemList[41] = "Circuit 2 to 0 ºF";
                }
                else if ("CEGJ".Contains(fs.F17))            //High Capacity and >= 140TXH
                {
                    itemList[41] = "Circuit 2 to 25 ºF";
                    // The 50 ºF override needs both a size code found in "022;024" and an F7 of D,
                    // E, F or G. For example, Size "024", F7 "E" and F17 "C" first set 25 ºF, then
                    // end as "Circuit 2 to 50 ºF".
                    if("022;024".Contains(fs.Size) && "DEFG".Contains(fs.F7))
                    {
                        itemList[41] = "Circuit 2 to 50 ºF";
                    }
                }
                else
                {
                    itemList[41] = "Circuit 2 to 40 ºF";              //High Capacity and == 130TXH
                }
            }
            else // Not Legacy PVT and RM Q3
            {
                // Non-legacy units get only a circuit 1 limit: an F17 of E or J, or an A2 of H,
                // gives 0 ºF, and all others give 25 ºF. This branch does not write slot 41.
                if ("EJ".Contains(fs.F17) || "H".Contains(fs.A2))            //High Capacity
                {
                    itemList[_maxCratingCount] = "Circuit 1 to 0 ºF";
                }
                else
                {
                    itemList[_maxCratingCount] = "Circuit 1 to 25 ºF";
                }
            }
            //////////////////////////////DUAL CIRCUIT////////////////////
            #endregion

            itemList[26] = oc.Altitude.ToString();                                                      //26

            // Building-side inputs are copied from the summer conditions: pressure drop to three
            // significant digits, flow to four, and volume and loop temperatures as plain
            // ToString.
            itemList[42] = MathFunctions.RoundSignificantDigits(oc.Summer.ChillerBuildingPressureDrop, 3);                   //42
            itemList[43] = oc.Summer.ChillerExternalVolume.ToString();                                  //43
            itemList[44] = oc.Summer.ChillerMinimumLoopTemp.ToString();                                 //44
            itemList[45] = oc.Summer.ChillerMaximumLoopTemp.ToString();                                 //45
            itemList[46] = MathFunctions.RoundSignificantDigits(oc.Summer.ChillerBuildingGPM, 4);       //46

            // Every series component of the primary loop overwrites slot 47, so the last one's
            // nominal diameter is what remains. With no components the slot stays null.
            foreach (var pipe in ur.UnitComponents.PipingPackageChiller.PrimaryLoop.PipingComponents_Series.Select(pipe => pipe))
            {
                // Two decimals, so 2.5 gives "2.50".
                itemList[47] = string.Format("{0:0.00}", pipe.Diameter_Nominal);                                        //47
            }

            #region ElectricalData
            // i is the position handed to AddComponent, and each component type below starts from
            // its own base value.
            int i = 0;
            // Control-circuit transformers and VFDs share one run of positions that starts at 0
            // and counts up by one.
            var twoTwenty = ur.Nameplate.Components.Where(component => (component.ComponentType == ElectricalComponentType.ControlCircuitTransformer) || (component.ComponentType == ElectricalComponentType.VFD));
            foreach (var component in twoTwenty)
            {
                AddComponent(itemList, component, i);
                i = i + 1;
            }
            // Slots 53 through 59 are set to "0" after the transformer and VFD calls.
            for(int n = 53; n < 60; n++)
            {
                itemList[n] = "0";
            }


            // Electric heat components are given positions 3, 6, 9 and so on.
            i = 3;
            var eH = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.ElectricHeat);
            foreach (var component in eH)
            {
                AddComponent(itemList, component, i);
                i += 3;
            }

            // i is not advanced in this loop, so every pump component receives position 4.
            // Likewise, all exhaust fans below receive 5.
            i = 4;
            var pumps = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.Pump);
            foreach (var component in pumps)
            {
                AddComponent(itemList, component, i);
            }

            i = 5;
            var reliefFan = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.ExhaustFan);
            foreach (var component in reliefFan)
            {
                AddComponent(itemList, component, i);
            }


            // Power fans count up from position 7, and supply fans count up from 8.
            i = 7;
            var pwrFan = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.PowerFan);
            foreach (var component in pwrFan)
            {
                AddComponent(itemList, component, i);
                i = i + 1;
            }

            i = 8;
            var sindw = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.SupplyFan);
            foreach (var component in sindw)
            {
                AddComponent(itemList, component, i);
                i = i + 1;
            }



            // Convenience components write slots 160 to 165 directly. With more than one, the last
            // one's values remain, and slots 161 and 164 are left empty.
            var sOutput = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.Convenience);
            foreach (var component in sOutput)
            {
                itemList[160] = component.Quantity.ToString();      //160
                itemList[161] = string.Empty;      //161
                itemList[162] = string.Format("{0:0}", component.Voltage);      //162
                itemList[163] = string.Format("{0:0}", component.Phase);      //163
                itemList[164] = string.Empty;      //164
                itemList[165] = string.Format("{0:0}", component.Amps_FullLoad);      //165
            }
            //Compressor electrical data


            i = 0;
            // Each compressor entry fills six slots from 170 + i and then moves i on by 10. The
            // first uses 170 to 175 and the second 180 to 185, and slots ending in 6 to 9 are not
            // written by this loop.
            var comps = ur.Nameplate.Components.Where(component => component.ComponentType == ElectricalComponentType.Compressor);
            foreach (var component in comps)
            {
                itemList[170 + i] = component.Quantity.ToString();      //170 + i
                // Horsepower is written to two decimals, and voltage, phase, RPM and full-load
                // amps to whole numbers.
                itemList[171 + i] = string.Format("{0:0.00}", component.HP_nominal);     //171 + i
                itemList[172 + i] = string.Format("{0:0}", component.Voltage);      //172 + i
                itemList[173 + i] = string.Format("{0:0}", component.Phase);      //173 + i
                itemList[174 + i] = string.Format("{0:0}", component.RPM_nominal);      //174 + i
                itemList[175 + i] = string.Format("{0:0}", component.Amps_FullLoad);      //175 + i
                i = i + 10;
            }

            // A whole-number voltage gets a trailing "." when divisible by 10, and the frequency
            // gets one when under 100. So 460 V, phase 3, 60 Hz gives "460./3/60.", while 208 V
            // gives "208/3/60.".
            string volts = string.Format("{0:0}", ur.Nameplate.UnitVoltage);
            if (ur.Nameplate.UnitVoltage % 10 == 0)
                volts = volts + ".";
            itemList[27] = volts + "/" + ur.Nameplate.Phase + "/" + string.Format("{0:0}", ur.Nameplate.Frequency);
            if(ur.Nameplate.Frequency < 100)
            {
                itemList[27] = itemList[27] + ".";
            }
            // MOP is written with its own ToString, without rounding.
            itemList[28] = ur.Nameplate.CalculationValues.MOP.ToString();                    //28  MOP  max over current protection
            // AwayFromZero makes 42.5 round to 43 rather than the even 42 that default rounding
            // gives.
            itemList[29] = Math.Round(ur.Nameplate.CalculationValues.FLA, 0, MidpointRounding.AwayFromZero).ToString();  //FLA        
            itemList[30] = Math.Round(ur.Nameplate.CalculationValues.MCA, 0, MidpointRounding.AwayFromZero).ToString();  //MCA

            #endregion
            #region IPLV Solution
            // Slots 200 to 203, 210 to 213, 35 and 36 are written only when NPLV and its point
            // list exist and hold at least four points. Otherwise they stay null, and points past
            // the fourth are always ignored.
            if (ur.NPLV != null)
            {
                if (ur.NPLV.IPLVChiller_Points != null)
                {
                    if (ur.NPLV.IPLVChiller_Points.Count >= 4)
                    {
                        // Each row is pipe-separated: load percent; tons, kW and EER to four
                        // significant digits; ambient DB and WB to one decimal; GPM to four
                        // significant digits; EWT and LWT to two decimals. A LoadFraction of 0.75
                        // starts the row with "75%|", and rows 200 to 203 end with a trailing "|".
                        itemList[200] = ur.NPLV.IPLVChiller_Points[0].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[0].LWT, 2).ToString("0.00") + "|";

                        itemList[201] = ur.NPLV.IPLVChiller_Points[1].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[1].LWT, 2).ToString("0.00") + "|";

                        itemList[202] = ur.NPLV.IPLVChiller_Points[2].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[2].LWT, 2).ToString("0.00") + "|";

                        itemList[203] = ur.NPLV.IPLVChiller_Points[3].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[3].LWT, 2).ToString("0.00") + "|";

                        // Rows 210 to 213 repeat points 0 to 3 with a leading counter that runs
                        // down from 4 to 1, and they have no trailing "|".
                        itemList[210] = "4|" + ur.NPLV.IPLVChiller_Points[0].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[0].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[0].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[0].LWT, 2).ToString("0.00");

                        itemList[211] = "3|" + ur.NPLV.IPLVChiller_Points[1].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[1].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[1].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[1].LWT, 2).ToString("0.00");

                        itemList[212] = "2|" + ur.NPLV.IPLVChiller_Points[2].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[2].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[2].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[2].LWT, 2).ToString("0.00");

                        itemList[213] = "1|" + ur.NPLV.IPLVChiller_Points[3].LoadFraction * 100 + "%|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].Tons, 4).ToString() + "|"
                            + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].UnitPowerkW, 4).ToString() + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].UnitEER, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].AmbientDB, 1).ToString("0.0") + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].AmbientWB, 1).ToString("0.0") + "|" + MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_Points[3].GPM, 4).ToString() + "|"
                            + Math.Round(ur.NPLV.IPLVChiller_Points[3].EWT, 2).ToString("0.00") + "|" + Math.Round(ur.NPLV.IPLVChiller_Points[3].LWT, 2).ToString("0.00");

                        // The overall IPLV value and its COP are rounded to four significant
                        // digits and are set only when the four-point check above passes.
                        itemList[35] = MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller, 4);               //iplv tons/kW
                        itemList[36] = MathFunctions.RoundSignificantDigits(ur.NPLV.IPLVChiller_COP, 4);           //iplv COP
                    }
                }
            }
            #endregion

            #region GetAhriInfo

            // The AHRI lookup is keyed on the feature string and the leaving fluid temperature of
            // the indoor heat exchangers, and slot 240 takes its Rating text.
            var dto = GetAhriDTO(fs, ur.UnitComponents.DXPackage_Cooling.IndoorHXList.LeavingWaterTemperatures.FluidTemperature);

            itemList[240] = dto.Rating;
            // Slot 241 comes from a program-wide setting, not from this unit.
            itemList[241] = QUANOTO.Setting.SettingHelper.AHRIChillerVersion;



            #endregion

            // The full array, including any slots still null, goes to GetRLOutputDataString, and
            // its result is returned unchanged.
            return GetRLOutputDataString(itemList);
            #endregion
        }
        #endregion
    }
}
