/*
 * Runs one plate heat-exchanger rating for a summer and a winter design point and returns an
 * integer status code. PlateCalc resolves the configuration folder and checks that ModelDB.db
 * exists there. It loads the plate model for the requested size through ModelDBFunctions, copies
 * the AHRIInputs fields into a FunctionDLLInputs object and hands both to CalculateSelection.
 * Errors collect in one ErrFlags list. They either stop the run with a code or, when they are only
 * types 19 and 26, let it continue. On success the calculated values are copied into separate
 * summer and winter AHRIOutputs. Every return path writes the distinct error codes and messages
 * onto the caller's AHRIDesignPointOutputs through ChannelWarningsErrors.
 */
using System;
using System.IO;
using LorlaFen.LorlaFen;
using System.Collections.Generic;
using System.Linq;
using TelbeNex.CommonCode;

namespace LorlaFen.AHRI
{
    /// <summary>
    /// Holds no instance state: each PlateCalc call builds its own inputs, error list and
    /// CalculateSelection, so one instance can be reused across calls.
    /// </summary>
    public class AHRICalc
    {
        public AHRICalc() { }

        /// <summary>
        /// Reads the product version from the file metadata of the assembly that contains this
        /// class, not from the calling application's assembly.
        /// </summary>
        public static string GetVersion()
        {
            System.Diagnostics.FileVersionInfo fvi = default(System.Diagnostics.FileVersionInfo);
            fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return fvi.ProductVersion;
        }

        /// <summary>
        /// Returns 0 on success. It returns -1 when the model database file or model record cannot
        /// be loaded, or when the first calculation error is type 20. It returns 2, 1 and 5 when
        /// the first error is type 21, 9 or 3. It returns 8 or 9 when the summer or winter leaving
        /// supply RH equals 100, and 999 for any other blocking error. O's summer and winter
        /// outputs are assigned only on the 0 path.
        /// </summary>
        public int PlateCalc(AHRIInputs Inputs, ref AHRIDesignPointOutputs O)
        {
            string FilePath ;
            int ExceptionID = default(int);
            string ExceptionFlag = "default";
            // Plate is the single input object handed to the selection calculation; its results
            // are read afterwards through the outputs reference taken from its CalcOutputs.
            FunctionDLLInputs Plate = new FunctionDLLInputs(default(UnitsOfMeasure));
            // Taken once here and read only after SelectionCalculationMethod and CalculateFlows
            // have run.
            CalculatedOutputs outputs = Plate.CalcOutputs;
            CalculateSelection calcSelect = new CalculateSelection();
            
            List<ErrFlags> errsList = new List<ErrFlags>();

            int ReturnCode;

            // The literal "default" means use the process's current directory. Any other value is
            // used as given and must not be null, because EndsWith would then throw. A trailing
            // separator is ensured so file names can be appended directly: "/opt/cfg" becomes
            // "/opt/cfg/".
            if (Inputs.ConfigFileLocation != "default") {
                Plate.ConfigFileLocation = Inputs.ConfigFileLocation;
                if (!Plate.ConfigFileLocation.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                    Plate.ConfigFileLocation += Path.DirectorySeparatorChar.ToString();
                }
            } else {
                Plate.ConfigFileLocation = System.Environment.CurrentDirectory;
                Plate.ConfigFileLocation += Path.DirectorySeparatorChar.ToString();
            }

            ErrFlags errFlags = new ErrFlags();
            // With the example above the database path is "/opt/cfg/ModelDB.db"; the same folder
            // is passed to GetPlateModel below.
            FilePath = Plate.ConfigFileLocation + "ModelDB.db" ;
           
            // A missing database is reported as error type 21 but returns -1, unlike a type 21
            // raised by the calculation, which returns 2.
            if (!File.Exists(FilePath))
            {
                errFlags.ErrType = 21;
                errsList.Add(errFlags);
                ChannelWarningsErrors(ref O, errsList);
                ReturnCode = -1;
                return ReturnCode;
            }
            ModelDBFunctions newmodeldb = new ModelDBFunctions();
            global::LorlaFen.LorlaFen.Plate mdata = new global::LorlaFen.LorlaFen.Plate();
            // Failure is detected from the ref arguments: any ExceptionFlag other than its
            // starting "default" value is treated as an error, and ExceptionID is used as the
            // error type.
            mdata = newmodeldb.GetPlateModel(Plate.ConfigFileLocation, Inputs.ModelSize, ref ExceptionID, ref ExceptionFlag);

            if (ExceptionFlag != "default")
            {
                errFlags.ErrType = ExceptionID;
                errsList.Add(errFlags);
                ChannelWarningsErrors(ref O, errsList);
                ReturnCode = -1;
                return ReturnCode;
            }
            else
            {
                // A null model with no flagged exception is reported the same way as a missing
                // database, as type 21 with code -1.
                if (mdata == null)
                {
                    errFlags.ErrType = 21;
                    errsList.Add(errFlags);
                    ChannelWarningsErrors(ref O, errsList);
                    ReturnCode = -1;
                    return ReturnCode;
                }
            }


            // From here the AHRIInputs fields are copied one to one onto newly created
            // FunctionDLLInputs sub-objects; the FrostControl enum is passed on as its integer
            // value.
            Plate.Diffcheck = Inputs.CheckPressureDiff;
            Plate.ModelParam = new TelbeNex.CommonCode.ModelParams();
            Plate.ModelParam.Model = Inputs.ModelSize;
            Plate.ModelParam.TargetEATR = Inputs.TargetEATR;
            Plate.FrostControl = (int)Inputs.FrostControl;
            Plate.Location = new TelbeNex.CommonCode.Location();
             
            Plate.Location.Elevation = Inputs.Elevation;
            Plate.FanEff = Inputs.FanEff;

            Plate.UnitPressures = new TelbeNex.CommonCode.UnitPressures();
            Plate.UnitPressures.SSPress = Inputs.SupplySideStaticPressure.PressValue;
            Plate.UnitPressures.ESPress = Inputs.ExhaustSideStaticPressure.PressValue;
          
          

            // Only ExhaustAirPlenum and OutdoorAirPlenum map to the plenum texts; every other enum
            // value is sent as the duct location.
            if (Inputs.ExhaustSideStaticPressure.Location == ExhaustSPLocation.ExhaustAirPlenum)
            {
                Plate.UnitPressures.ESPresT = "exhaust air plenum";
            }
            else
            {
                Plate.UnitPressures.ESPresT = "exhaust air duct";
            }
            if (Inputs.SupplySideStaticPressure.Location == SupplySPLocation.OutdoorAirPlenum)
            {
                Plate.UnitPressures.SSPresT = "outdoor air plenum";
            }
            else
            {
                Plate.UnitPressures.SSPresT = "supply air duct";
            }

         
            Plate.AirFlows = new TelbeNex.CommonCode.AirFlows();
            Plate.AirFlows.FreshFlow = Inputs.SupplyAirFlow;
            Plate.AirFlows.OutFlow = Inputs.ReturnAirFlow;
            Plate.AirInlet = new TelbeNex.CommonCode.AirInlets();

            // Both seasons' entering conditions are set before the single calculation call, and
            // both seasons' results are read from that one run.
            Plate.AirInlet.OutDBSum = Inputs.SummerEnteringValues.OutsideAirDryBulb;
            Plate.AirInlet.OutWBSum = Inputs.SummerEnteringValues.OutsideAirWetBulb;
              Plate.AirInlet.InDBSum = Inputs.SummerEnteringValues.ReturnAirDryBulb;
            Plate.AirInlet.InWBSum = Inputs.SummerEnteringValues.ReturnAirWetBulb;
            
            Plate.AirInlet.OutDBWin = Inputs.WinterEnteringValues.OutsideAirDryBulb;
            Plate.AirInlet.OutWBWin = Inputs.WinterEnteringValues.OutsideAirWetBulb;
            Plate.AirInlet.InDBWin = Inputs.WinterEnteringValues.ReturnAirDryBulb;
            Plate.AirInlet.InWBWin = Inputs.WinterEnteringValues.ReturnAirWetBulb;
            

            Plate.AirFlowUnits = 0;
            Plate.HumRatioUnits = 0;
             Plate.PercentRatedRPM = 100;
         
            // PercentRatedRPM is fixed at 100, and AirFlowUnits and HumRatioUnits at 0, whatever
            // the caller supplies.
            Plate.PercentRatedRPM = 100;

            // IsACFM, WinterCalc and OldCalc are always false here, so IsNetFlowInput alone picks
            // the path. False runs PlateCalculator.CalculatePlate, and true runs
            // PlateSimulator.RunSimulation with winter false. Errors and warnings are appended to
            // errsList.
            calcSelect.SelectionCalculationMethod(mdata, Plate, ref errsList, Inputs.IsNetFlowInput, false, false, false);

            // Deduplicated type list used for the warnings-only test; the return-code choice below
            // still reads the first entry of the full list.
            var errTypeList = errsList.Select(e => e.ErrType).Distinct().ToList();

            var errMsgList = errsList.Select(e => e.ErrMessage).Distinct().ToList();
                
            
            if (errsList.Count > 0)
            {
                
                ChannelWarningsErrors(ref O, errsList);

                // The run continues only if every recorded type is 19 or 26; one other type
                // anywhere in the list stops it. Example: types [26, 9] stop the run, and because
                // the first entry is 26 the code falls through to the RH checks and then to 999.
                if (errTypeList != null && (errTypeList.Any() &&
                     errTypeList.All(errType => errType == 19 || errType == 26)))
                {
                    //bypassing error since these are only warnings and continuing with calculations
                }
                else
                {
                    // Only errsList[0] selects the return code, so the order in which the
                    // calculation added errors decides which code the caller sees.
                    if (errsList[0].ErrType == 20)
                    {
                        ReturnCode = -1;
                        return ReturnCode;
                    }
                    else if (errsList[0].ErrType == 21)
                    {
                        ReturnCode = 2;
                        return ReturnCode;
                    }
                    else if (errsList[0].ErrType == 9)
                    {
                        ReturnCode = 1;
                        return ReturnCode;
                    }
                    else if (errsList[0].ErrType == 3)
                    {
                        ReturnCode = 5;
                        return ReturnCode;
                    }
                  
                    else if (outputs.RHSupS_SA2 == 100)
                    {
                        // These RH tests compare exactly against 100 and run only when the first
                        // error is none of types 20, 21, 9 or 3.
                        ReturnCode = 8;
                        return ReturnCode;
                    }
                    else if (outputs.RHsupw_SA2 == 100)
                    {
                        ReturnCode = 9;
                        return ReturnCode;
                    }
                    else
                    {
                        // Any other blocking error without a saturated supply RH ends here.
                        ReturnCode = 999;
                        return ReturnCode;
                    }
                }

            }

            // EATR, OACF, purge angle, flows, pressures and fan power are copied into both
            // seasons' results from the same values. Effectiveness, recovery ratios,
            // certification, leaving air, energy and frost or preheat fields are the values that
            // differ.
            AHRIOutputs summerOutputs = new AHRIOutputs {
                PlateParts = mdata.PlateParts,
                EATR = outputs.EATR,
                OACF = outputs.OACF,
                PurgeAngle = outputs.PurgeAngle,
                OutdoorAirFlow = outputs.OutdoorFlow_SCFM,
                ExhaustAirFlow = outputs.ExhaustFlow_SCFM,
                SupplyAirFlow = outputs.SupplyFlow_SCFM,
                ReturnAirFlow = outputs.ReturnFlow_SCFM,
            };
            // Net flows are read only after Calculators.CalculateFlows has run on Plate.
            Calculators.CalculateFlows(Plate);
            summerOutputs.NetOutdoorAirFlow = outputs.NetOutdoorFlow_SCFM;
            summerOutputs.NetExhaustAirFlow = outputs.NetExhaustFlow_SCFM;

            summerOutputs.SupplySidePressureLoss = outputs.SupPressDrop;
            summerOutputs.ExhaustSidePressureLoss = outputs.ExhPressDrop;
            summerOutputs.OutdoorPlenumPressure = outputs.OutdoorPressure;
            summerOutputs.SupplyPlenumPressure = outputs.SupplyPressure;
            summerOutputs.ExhaustPlenumPressure = outputs.ExhaustPressure;
            summerOutputs.ReturnPlenumPressure = outputs.ReturnPressure;
            summerOutputs.Effectiveness = new Effectiveness {
                Total = outputs.TotalEffSummer,
                Sensible = outputs.SensibleEffectiveness,
                Latent = outputs.LatentEffectiveness
            };
            summerOutputs.RecoveryRatio = new RecoveryRatio {
                Sensible = outputs.SensibleRecoveryRatioSum,
                Enthalpy = outputs.EnthalpyRecoveryRatioSum
            };
            summerOutputs.Certification = outputs.SumAHRICert;
            // Frost and preheat temperatures are forced to 0 for summer, while the Preheater value
            // is still copied from the run.
            summerOutputs.FrostTemperature = 0;
            summerOutputs.PreheatCapacityDegrees = 0;
            summerOutputs.PreheatTemperature = 0;
            summerOutputs.Preheater = outputs.PreHeater;
            summerOutputs.LeavingValues = new LeavingValues {
                SupplyAirDryBulb = outputs.DBSupS_SA2,
                SupplyAirWetBulb = outputs.WBSupS_SA2,
                SupplyAirRH = outputs.RHSupS_SA2,
                SupplyAirHumidityRatio = outputs.HRSupS_SA2,
                SupplyAirEnthalpy = outputs.EnthSupS_SA2,
                ExhaustAirDryBulb = outputs.Dbexhs_EA4,
                ExhaustAirWetBulb = outputs.Wbexhs_EA4,
                ExhaustAirRH = outputs.Rhexhs_EA4,
                ExhaustAirHumidityRatio = outputs.Hrexhs_EA4,
                ExhaustAirEnthalpy = outputs.Enthexhs_EA4
            };
            summerOutputs.EnergyResult = new EnergyResult {
                Savings = outputs.CLGSav,
                RecoveredSensible = outputs.OARecoveredSensibleSum,
                RecoveredLatent = outputs.OARecoveredLatentSum,
                RecoveredTotal = outputs.OARecoveredSum,
                TotalSensible = outputs.OASensSum,
                TotalLatent = outputs.OALatentSum,
                Total = outputs.OATotalSum,
                RemainingTotal = outputs.OANetSum
            };
            summerOutputs.TotalFanPower = outputs.FanPower;

            AHRIOutputs winterOutputs = new AHRIOutputs {
                PlateParts = mdata.PlateParts,
                EATR = outputs.EATR,
                OACF = outputs.OACF,
                PurgeAngle = outputs.PurgeAngle,
                OutdoorAirFlow = outputs.OutdoorFlow_SCFM,
                ExhaustAirFlow = outputs.ExhaustFlow_SCFM,
                SupplyAirFlow = outputs.SupplyFlow_SCFM,
                ReturnAirFlow = outputs.ReturnFlow_SCFM,
            };
            // Runs again on the same Plate before the winter net flows are read.
            Calculators.CalculateFlows(Plate);
            winterOutputs.NetOutdoorAirFlow = outputs.NetOutdoorFlow_SCFM;
            winterOutputs.NetExhaustAirFlow = outputs.NetExhaustFlow_SCFM;

            winterOutputs.SupplySidePressureLoss = outputs.SupPressDrop;
            winterOutputs.ExhaustSidePressureLoss = outputs.ExhPressDrop;
            winterOutputs.OutdoorPlenumPressure = outputs.OutdoorPressure;
            winterOutputs.SupplyPlenumPressure = outputs.SupplyPressure;
            winterOutputs.ExhaustPlenumPressure = outputs.ExhaustPressure;
            winterOutputs.ReturnPlenumPressure = outputs.ReturnPressure;
            winterOutputs.Effectiveness = new Effectiveness {
                Total = outputs.TotalEffWinter,
                Sensible = outputs.WinterSensibleEffectiveness,
                Latent = outputs.WinterLatentEffectiveness
            };
            winterOutputs.RecoveryRatio = new RecoveryRatio {
                Sensible = outputs.SensibleRecoveryRatioWin,
                Enthalpy = outputs.EnthalpyRecoveryRatioWin
            };
            winterOutputs.Certification = outputs.WinAHRICert;
            // Only winter carries the calculated frost temperature, preheat capacity and preheat
            // temperature.
            winterOutputs.FrostTemperature = outputs.TFrost;
            winterOutputs.PreheatCapacityDegrees = outputs.Capacity;
            winterOutputs.PreheatTemperature = outputs.PreHeatTemp;
            winterOutputs.Preheater = outputs.PreHeater;
            winterOutputs.LeavingValues = new LeavingValues {
                SupplyAirDryBulb = outputs.Dbsupw_SA2,
                SupplyAirWetBulb = outputs.WBsupw_SA2,
                SupplyAirRH = outputs.RHsupw_SA2,
                SupplyAirHumidityRatio = outputs.HRsupw_SA2,
                SupplyAirEnthalpy = outputs.Enthsupw_SA2,
                ExhaustAirDryBulb = outputs.Dbexhw_EA4,
                ExhaustAirWetBulb = outputs.Wbexhw_EA4,
                ExhaustAirRH = outputs.Rhexhw_EA4,
                ExhaustAirHumidityRatio = outputs.Hrexhw_EA4,
                ExhaustAirEnthalpy = outputs.Enthexhw_EA4
            };
            winterOutputs.EnergyResult = new EnergyResult {
                Savings = outputs.HTGSav,
                RecoveredSensible = outputs.OARecoveredSensibleWin,
                RecoveredLatent = outputs.OARecoveredLatentWin,
                RecoveredTotal = outputs.OARecoveredWin,
                TotalSensible = outputs.OASensibleWin,
                TotalLatent = outputs.OALatentWin,
                Total = outputs.OATotalWin,
                RemainingTotal = outputs.OANetWin
            };

            // Set only on the winter result; the summer result leaves DesignConsiderationText
            // null.
            winterOutputs.DesignConsiderationText = outputs.DesignConsiderationText;
            winterOutputs.TotalFanPower = outputs.FanPower;
            
         
            // Reached with an empty errsList or with warnings of types 19 and 26 only; those
            // warnings are still written to O even though the code is 0.
            O.SummerOutputs = summerOutputs;
            O.WinterOutputs = winterOutputs;
            ChannelWarningsErrors(ref O, errsList);
            ReturnCode = 0;

            return ReturnCode;
        }

        /// <summary>
        /// Copies the distinct error types and the distinct messages into the output as two
        /// independently deduplicated lists, so their positions need not line up. An empty input
        /// gives two empty lists, and the returned object is always null.
        /// </summary>
        private object ChannelWarningsErrors(ref AHRIDesignPointOutputs AHRIOutput, List<TelbeNex.CommonCode.ErrFlags> warningErrors)
        {
            var lstErrorType = warningErrors.Select(e => e.ErrType).Distinct().ToList();
            var lstErrorMessage = warningErrors.Select(e => e.ErrMessage).Distinct().ToList();

            object value = null;
            
            AHRIOutput.ErrorMessages =
                lstErrorMessage;
            AHRIOutput.ErrorCodes = lstErrorType;

            return value;
        }
    }
}
