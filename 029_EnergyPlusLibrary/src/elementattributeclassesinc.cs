/*
 * Turns in-memory field values into simulation input objects such as Coil:Heating:Electric,
 * Output:Variable and AirLoopHVAC:ReturnPlenum, and moves year-long hourly result data between CSV
 * text and arrays. Each object class works the same way: callers set its public fields and call
 * writeout. writeout then runs setoutput to fill a value array and a matching label array, and
 * hands both to basicwriteout.write together with the object type and the index of the last field
 * to emit. variabletypesclass is the shared two-way map between output variable names and integer
 * codes. outputvariables uses it when reading and writing Output:Variable objects, and
 * PostProcVariable uses it when it parses CSV column headers. PostProcVariable and iocsvclass keep
 * 8760 hourly slots per series and write them to plain text files.
 */
using System;
using System.Text;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds one Coil:Heating:Electric object. Set the public fields, then call writeout, which
    /// rebuilds the text from the current field values on every call.
    /// </summary>
    public class EPelectricheater
    {
        public string objecttype = "Coil:Heating:Electric";
        public string name;
        public string availschedulename;
        /// <summary>
        /// efficiency and nomcap stay numeric until write time, when doubledecision.stringoutput
        /// turns them into text.
        /// </summary>
        public double efficiency;
        public double nomcap;
        public string airinletnodename;
        public string airoutletnodename;
        public string tempsetpointnodename;

        //Fields//
        private string[] outputdata = new string[7];
        /// <summary>
        /// Parallel to outputdata: label i describes value i, and the two arrays hold exactly the
        /// seven fields that are written.
        /// </summary>
        private string[] outputdescription = new string[7];

        /// <summary>
        /// Copies the fields into slots 0 to 6 in their written order and sets the matching labels.
        /// Because it runs inside writeout, edits made between writes are always picked up.
        /// </summary>
        private void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = availschedulename;

            doubledecision ddclass = new doubledecision();

            outputdata[2] = ddclass.stringoutput(efficiency);
            outputdata[3] = ddclass.stringoutput(nomcap);

            outputdata[4] = airinletnodename;
            outputdata[5] = airoutletnodename;
            outputdata[6] = tempsetpointnodename;

            //Field Descriptions//
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Efficiency";
            outputdescription[3] = "Nominal Capacity {W}";
            outputdescription[4] = "Air Inlet Node Name";
            outputdescription[5] = "Air Outlet Node Name";
            outputdescription[6] = "Temperature Setpoint Node Name";
        }

        /// <summary>
        /// setoutput has to run first, because both arrays are filled only there.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwclass = new basicwriteout();
            // 6 is the index of the last of the seven slots (0 to 6). Every writer in this file
            // passes its highest filled index this way; for example, the two-field table style
            // passes 1.
            bwclass.write(sw, "Coil:Heating:Electric", 6, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Builds OutputControl:Table:Style from two integer codes, each turned into its keyword by an
    /// if-chain in setoutput.
    /// </summary>
    public class EPOutputControlTableStyle
    {
        private string objecttype = "OutputControl:Table:Style";

        /// <summary>
        /// Codes 0 to 6 select Comma, Tab, Fixed, HTML, CommaAndHTML, TabAndHTML or All, in that
        /// order.
        /// </summary>
        public int columnseparator;
        public int unitconversions;

        //Fields//
        private string[] outputdata = new string[2];
        private string[] outputdescription = new string[2];

        private void setoutput()
        {
            outputdescription[0] = "Column Separator";
            outputdescription[1] = "Unit Conversion";

            // A value outside 0 to 6 matches no branch and leaves outputdata[0] unchanged, which
            // is null on an object being written for the first time.
            if (columnseparator == 0) outputdata[0] = "Comma";
            else if (columnseparator == 1) outputdata[0] = "Tab";
            else if (columnseparator == 2) outputdata[0] = "Fixed";
            else if (columnseparator == 3) outputdata[0] = "HTML";
            else if (columnseparator == 4) outputdata[0] = "CommaAndHTML";
            else if (columnseparator == 5) outputdata[0] = "TabAndHTML";
            else if (columnseparator == 6) outputdata[0] = "All";

            // Unit conversion uses codes 0 to 4; for example, 2 writes JtoMJ. Any other code
            // leaves the slot as it was.
            if (unitconversions == 0) outputdata[1] = "None";
            else if (unitconversions == 1) outputdata[1] = "JtoKWH";
            else if (unitconversions == 2) outputdata[1] = "JtoMJ";
            else if (unitconversions == 3) outputdata[1] = "JtoGJ";
            else if (unitconversions == 4) outputdata[1] = "InchPound";
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwclass = new basicwriteout();
            // 1 is the index of the second and last field.
            bwclass.write(sw, objecttype, 1, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Builds Output:Table:SummaryReports from up to 15 report codes. Each code indexes a fixed
    /// table of 77 report names, and only the slots up to the last one in use are written.
    /// </summary>
    public class EPOutputtablesummaryreports
    {
        /// <summary>
        /// Each entry is an index 0 to 76 into reporttypes, or -1 for an unused slot.
        /// </summary>
        public int[] reporttype = new int[15];
        private string objecttype = "Output:Table:SummaryReports";

        /// <summary>
        /// Lookup table filled in setoutput. Its order fixes what each code means, so inserting a
        /// name would shift every later code stored in reporttype.
        /// </summary>
        private string[] reporttypes = new string[77];
        /// <summary>
        /// Both arrays are sized to the 15 report slots, one label and one value per slot.
        /// </summary>
        private string[] outputdescription = new string[15];
        private string[] outputdata = new string[15];

        /// <summary>
        /// Marks every slot as unused, so a new object writes no report names until codes are
        /// assigned.
        /// </summary>
        public EPOutputtablesummaryreports()
        {
            for (int i = 0; i < 15; i++)
            {
                reporttype[i] = -1;
            }
        }

        /// <summary>
        /// Refills the name table and then resolves each slot's code into a name and a label.
        /// </summary>
        private void setoutput()
        {
            reporttypes[0] = "AllSummary";
            reporttypes[1] = "AllMonthly";
            reporttypes[2] = "AllSummaryAndMonthly";
            reporttypes[3] = "AnnualBuildingUtilityPerformanceSummary";
            reporttypes[4] = "InputVerificationandResultsSummary";
            reporttypes[5] = "DemandEndUseComponentsSummary";
            reporttypes[6] = "ClimaticDataSummary";
            reporttypes[7] = "EquipmentSummary";
            reporttypes[8] = "EnvelopeSummary";
            reporttypes[9] = "SurfaceShadowingSummary";
            reporttypes[10] = "ShadingSummary";
            reporttypes[11] = "LightingSummary";
            reporttypes[12] = "HVACSizingSummary";
            reporttypes[13] = "SystemSummary";
            reporttypes[14] = "ComponentSizingSummary";
            reporttypes[15] = "OutdoorAirSummary";
            reporttypes[16] = "ObjectCountSummary";
            reporttypes[17] = "ComponentCostEconomicsSummary";
            reporttypes[18] = "ZoneCoolingSummaryMonthly";
            reporttypes[19] = "ZoneHeatingSummaryMonthly";
            reporttypes[20] = "ZoneElectricSummaryMonthly";
            reporttypes[21] = "SpaceGainsMonthly";
            reporttypes[22] = "PeakSpaceGainsMonthly";
            reporttypes[23] = "SpaceGainComponentsAtCoolingPeakMonthly";
            reporttypes[24] = "EnergyConsumptionElectricityNaturalGasMonthly";
            reporttypes[25] = "EnergyConsumptionElectricityGeneratedPropaneMonthly";
            reporttypes[26] = "EnergyConsumptionDieselFuelOilMonthly";
            reporttypes[27] = "EnergyConsumptionDistrictHeatingCoolingMonthly";
            reporttypes[28] = "EnergyConsumptionCoalGasolineMonthly";
            reporttypes[29] = "EndUseEnergyConsumptionElectricityMonthly";
            reporttypes[30] = "EndUseEnergyConsumptionNaturalGasMonthly";
            reporttypes[31] = "EndUseEnergyConsumptionDieselMonthly";
            reporttypes[32] = "EndUseEnergyConsumptionFuelOilMonthly";
            reporttypes[33] = "EndUseEnergyConsumptionCoalMonthly";
            reporttypes[34] = "EndUseEnergyConsumptionPropaneMonthly";
            reporttypes[35] = "EndUseEnergyConsumptionGasolineMonthly";
            reporttypes[36] = "PeakEnergyEndUseElectricityPart1Monthly";
            reporttypes[37] = "PeakEnergyEndUseElectricityPart2Monthly";
            reporttypes[38] = "ElectricComponentsOfPeakDemandMonthly";
            reporttypes[39] = "PeakEnergyEndUseNaturalGasMonthly";
            reporttypes[40] = "PeakEnergyEndUseDieselMonthly";
            reporttypes[41] = "PeakEnergyEndUseFuelOilMonthly";
            reporttypes[42] = "PeakEnergyEndUseCoalMonthly";
            reporttypes[43] = "PeakEnergyEndUsePropaneMonthly";
            reporttypes[44] = "PeakEnergyEndUseGasolineMonthly";
            reporttypes[45] = "SetpointsNotMetWithTemperaturesMonthly";
            reporttypes[46] = "ComfortReportSimple55Monthly";
            reporttypes[47] = "UnglazedTranspiredSolarCollectorSummaryMonthly";
            reporttypes[48] = "OccupantComfortDataSummaryMonthly";
            reporttypes[49] = "ChillerReportMonthly";
            reporttypes[50] = "TowerReportMonthly";
            reporttypes[51] = "BoilerReportMonthly";
            reporttypes[52] = "DXReportMonthly";
            reporttypes[53] = "WindowReportMonthly";
            reporttypes[54] = "WindowEnergyReportMonthly";
            reporttypes[55] = "WindowZoneSummaryMonthly";
            reporttypes[56] = "WindowEnergyZoneSummaryMonthly";
            reporttypes[57] = "AverageOutdoorConditionsMonthly";
            reporttypes[58] = "OutdoorConditionsMaximumDryBulbMonthly";
            reporttypes[59] = "OutdoorConditionsMinimumDryBulbMonthly";
            reporttypes[60] = "OutdoorConditionsMaximumWetBulbMonthly";
            reporttypes[61] = "OutdoorConditionsMaximumDewPointMonthly";
            reporttypes[62] = "OutdoorGroundConditionsMonthly";
            reporttypes[63] = "WindowACReportMonthly";
            reporttypes[64] = "WaterHeaterReportMonthly";
            reporttypes[65] = "GeneratorReportMonthly";
            reporttypes[66] = "DaylightingReportMonthly";
            reporttypes[67] = "CoilReportMonthly";
            reporttypes[68] = "PlantLoopDemandReportMonthly";
            reporttypes[69] = "FanReportMonthly";
            reporttypes[70] = "PumpReportMonthly";
            reporttypes[71] = "CondLoopDemandReportMonthly";
            reporttypes[72] = "ZoneTemperatureOscillationReportMonthly";
            reporttypes[73] = "AirLoopSystemEnergyAndWaterUseMonthly";
            reporttypes[74] = "AirLoopSystemComponentLoadsMonthly";
            reporttypes[75] = "AirLoopSystemComponentEnergyUseMonthly";
            reporttypes[76] = "MechanicalVentilationLoadsMonthly";

            for (int i = 0; i < 15; i++)
            {
                // Labels run from "Report 1 Name" to "Report 15 Name".
                outputdescription[i] = "Report " + (i + 1) + " Name";
                // A code above 76 throws IndexOutOfRangeException here. Unused slots (-1) get an
                // empty string, so a gap below the last used slot still goes out as a blank field.
                if (reporttype[i] >= 0) outputdata[i] = reporttypes[reporttype[i]];
                else
                    outputdata[i] = "";
            }
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            // Slots are written up to the last one in use, and at least the first two.
            int last = 1;
            // Example: reporttype = {0, -1, 5, -1, ...} gives last = 2, so slots 0 to 2 are
            // written and slot 1 goes out blank. With only slot 0 set, last stays 1.
            for (int i = 2; i < 15; i++) if (reporttype[i] >= 0) last = i;
            basicwriteout bwclass = new basicwriteout();
            bwclass.write(sw, objecttype, last, outputdata, outputdescription);
        }

        public void readin(StreamReader sr)
        {

        }
    }

    /// <summary>
    /// Callers fill the arrays, and each write method dumps one array family to comma-separated
    /// text in the current directory. File.CreateText replaces any existing file with the same
    /// name.
    /// </summary>
    public class iocsvclass                                       //this writes out data read in using csv  
    {
        /// <summary>
        /// Indexed [zone, variable slot, hour]: 100 × 24 × 8760 = 21,024,000 doubles, about 168 MB,
        /// allocated with each instance.
        /// </summary>
        public double[, ,] zonedatas = new double[100, 24, 8760];
        /// <summary>
        /// Indexed [quantity, hour]. Five rows exist, but writeenvironment emits only rows 0 to 2.
        /// </summary>
        public double[,] environmentdata = new double[5, 8760];
        public double[] sysdata = new double[8760];

        public void writeenvironment()
        {
            using (StreamWriter sw = File.CreateText("environmentdata.txt"))
            {
                for (int i = 0; i < 8760; i++)
                {
                    // Rows 0 and 1 are written with one decimal and row 2 with four, giving three
                    // values per line and one line per hour.
                    sw.Write(environmentdata[0, i].ToString("f1"));
                    sw.Write(", ");
                    sw.Write(environmentdata[1, i].ToString("f1"));
                    sw.Write(", ");
                    sw.Write(environmentdata[2, i].ToString("f4"));
                    sw.WriteLine();
                }
            }
        }

        public void writezonedatas(int nzones)
        {
            // Writes one file per zone, named by its zero-based index (zonedatas0.txt,
            // zonedatas1.txt, ...). An nzones above 100 throws once i reaches 100.
            for (int i = 0; i < nzones; i++)
            {
                string filename = "zonedatas" + i + ".txt";
                using (StreamWriter sw = File.CreateText(filename))
                {
                    for (int j = 0; j < 8760; j++)
                    {
                        // Each line holds 13 values in this fixed order: slot 0, slot 1 with six
                        // decimals, slot 2, slots 3 to 6, slots 12 and 13, then slots 20 to 23.
                        // Slots 7 to 11 and 14 to 19 are not written, and the last value has no
                        // trailing comma.
                        sw.Write(zonedatas[i, 0, j].ToString("f1"));
                        sw.Write(", ");
                        sw.Write(zonedatas[i, 1, j].ToString("f6"));
                        sw.Write(", ");
                        sw.Write(zonedatas[i, 2, j].ToString("f1"));
                        sw.Write(", ");
                        for (int k = 3; k < 7; k++)
                        {
                            sw.Write(zonedatas[i, k, j].ToString("f1"));
                            sw.Write(", ");
                        }
                        for (int k = 12; k < 14; k++)
                        {
                            sw.Write(zonedatas[i, k, j].ToString("f1"));
                            sw.Write(", ");
                        }
                        sw.Write(zonedatas[i, 20, j].ToString("f1"));
                        sw.Write(", ");
                        sw.Write(zonedatas[i, 21, j].ToString("f1"));
                        sw.Write(", ");
                        sw.Write(zonedatas[i, 22, j].ToString("f1"));
                        sw.Write(", ");
                        sw.Write(zonedatas[i, 23, j].ToString("f1"));
                        sw.WriteLine();
                    }
                }
            }
        }

        public void writesysdata(int nsystems)
        {
            // The file name is always sysdatas.txt. It gets one value per line with one decimal,
            // for all 8760 hours.
            string filename = "sysdatas" + ".txt";
            using (StreamWriter sw = File.CreateText(filename))
            {
                for (int i = 0; i < 8760; i++)
                {
                    sw.Write(sysdata[i].ToString("f1"));
                    sw.WriteLine();
                }
            }
        }

    }

    /// <summary>
    /// Two-way map between output variable names and codes 0 to 46. Both chains have to be kept in
    /// step, because outputvariables reads with one and writes with the other.
    /// </summary>
    public class variabletypesclass
    {
        /// <summary>
        /// Finds a code by case-sensitive substring search, testing names in the listed order and
        /// returning the first hit. For example, "ZONE1:Zone Mean Air Temperature [C](Hourly)"
        /// gives 3. Text that matches no name returns 0, the same code as Outdoor Dry Bulb, and a
        /// null input throws NullReferenceException.
        /// </summary>
        public int whichvariabletype(string input)
        {
            int returnvalue = 0;
            if (input.Contains("Outdoor Dry Bulb")) returnvalue = 0;
            else if (input.Contains("Outdoor Wet Bulb")) returnvalue = 1;
            else if (input.Contains("Outdoor Humidity Ratio")) returnvalue = 2;

            else if (input.Contains("Zone Mean Air Temperature")) returnvalue = 3;
            else if (input.Contains("Zone Operative Temperature")) returnvalue = 4;
            else if (input.Contains("Zone Mean Air Humidity Ratio")) returnvalue = 5;
            else if (input.Contains("Zone Total Internal Latent Gain")) returnvalue = 6;
            else if (input.Contains("Zone Total Internal Total Heat Gain")) returnvalue = 7;
            else if (input.Contains("Zone Lights Electric Consumption")) returnvalue = 8;
            else if (input.Contains("Zone Electric Equipment Electric Consumption")) returnvalue = 9;
            else if (input.Contains("Zone Gas Equipment Gas Consumption")) returnvalue = 10;
            else if (input.Contains("Zone Hot Water Equipment District Heating Consumption")) returnvalue = 11;
            else if (input.Contains("Zone Steam Equipment District Heating Consumption")) returnvalue = 12;
            else if (input.Contains("Zone Baseboard Heat Electric Consumption")) returnvalue = 13;
            else if (input.Contains("Zone Infiltration Sensible Heat Gain")) returnvalue = 14;
            else if (input.Contains("Zone Infiltration Sensible Heat Loss")) returnvalue = 15;
            else if (input.Contains("Zone Infiltration Latent Heat Gain")) returnvalue = 16;
            else if (input.Contains("Zone Infiltration Latent Heat Loss")) returnvalue = 17;
            else if (input.Contains("Zone/Sys Sensible Heating Energy")) returnvalue = 18;
            else if (input.Contains("Zone/Sys Sensible Cooling Energy")) returnvalue = 19;
            else if (input.Contains("Zone/Sys Air Temperature at Thermostat")) returnvalue = 20;
            else if (input.Contains("Zone Air Humidity Ratio")) returnvalue = 21;
            else if (input.Contains("Zone Air Relative Humidity")) returnvalue = 22;
            else if (input.Contains("Zone Lights Return Air Heat Gain")) returnvalue = 23;
            else if (input.Contains("Zone Lights Total Heat Gain")) returnvalue = 24;
            else if (input.Contains("Zone Infiltration Air Change Rate")) returnvalue = 25;
            else if (input.Contains("Zone Air Balance Internal Convective Gains Rate")) returnvalue = 26;
            else if (input.Contains("Zone Air Balance Surface Convection Rate")) returnvalue = 27;
            else if (input.Contains("Zone Air Balance Interzone Air Transfer Rate")) returnvalue = 28;
            else if (input.Contains("Zone Air Balance Outdoor Air Transfer Rate")) returnvalue = 29;
            else if (input.Contains("Zone Air Balance System Air Transfer Rate")) returnvalue = 30;
            else if (input.Contains("Zone Air Balance Air Energy Storage Rate")) returnvalue = 31;

            else if (input.Contains("System Node Temp")) returnvalue = 32;

            else if (input.Contains("Refrigerated Case Latent Zone Credit Energy")) returnvalue = 33;
            else if (input.Contains("Refrigerated Case Sensible Cooling HVAC RA Credit Energy")) returnvalue = 34;
            else if (input.Contains("Refrigerated Case Sensible Heating HVAC RA Credit Energy")) returnvalue = 35;
            else if (input.Contains("Refrigerated Case Latent HVAC RA Credit Energy")) returnvalue = 36;
            else if (input.Contains("Refrigerated Case Evaporator Fan Electric Consumption")) returnvalue = 37;
            else if (input.Contains("Refrigerated Case Lighting Electric Consumption")) returnvalue = 38;
            else if (input.Contains("Refrigerated Case Anti-Sweat Electric Consumption")) returnvalue = 39;
            else if (input.Contains("Refrigerated Case Defrost Electric Consumption")) returnvalue = 40;
            else if (input.Contains("Refrigeration Compressor Rack Electric Consumption")) returnvalue = 41;
            else if (input.Contains("Refrigeration Compressor Rack Condenser Fan Electric Consumption")) returnvalue = 42;
            else if (input.Contains("Refrigeration Compressor Rack Evap Condenser Pump Elec Consumption")) returnvalue = 43;
            else if (input.Contains("Refrigeration Compressor Rack Evap Cond Basin Heater Elec Consumption")) returnvalue = 44;
            else if (input.Contains("Rack Sensible Heating Energy To Zone")) returnvalue = 45;
            else if (input.Contains("Rack Sensible Heating Energy To HVAC Return Air")) returnvalue = 46;

            return returnvalue;
        }

        /// <summary>
        /// Inverse of whichvariabletype: returns the exact name for codes 0 to 46, so a header such
        /// as "ZONE1:Zone Mean Air Temperature [C](Hourly)" comes back as "Zone Mean Air
        /// Temperature". Any other code returns an empty string.
        /// </summary>
        public string whichvariable(int input)
        {
            string returnvalue = "";
            if (input == 0) returnvalue = "Outdoor Dry Bulb";
            else if (input == 1) returnvalue = "Outdoor Wet Bulb";
            else if (input == 2) returnvalue = "Outdoor Humidity Ratio";

            else if (input == 3) returnvalue = "Zone Mean Air Temperature";
            else if (input == 4) returnvalue = "Zone Operative Temperature";
            else if (input == 5) returnvalue = "Zone Mean Air Humidity Ratio";
            else if (input == 6) returnvalue = "Zone Total Internal Latent Gain";
            else if (input == 7) returnvalue = "Zone Total Internal Total Heat Gain";
            else if (input == 8) returnvalue = "Zone Lights Electric Consumption";
            else if (input == 9) returnvalue = "Zone Electric Equipment Electric Consumption";
            else if (input == 10) returnvalue = "Zone Gas Equipment Gas Consumption";
            else if (input == 11) returnvalue = "Zone Hot Water Equipment District Heating Consumption";
            else if (input == 12) returnvalue = "Zone Steam Equipment District Heating Consumption";
            else if (input == 13) returnvalue = "Zone Baseboard Heat Electric Consumption";
            else if (input == 14) returnvalue = "Zone Infiltration Sensible Heat Gain";
            else if (input == 15) returnvalue = "Zone Infiltration Sensible Heat Loss";
            else if (input == 16) returnvalue = "Zone Infiltration Latent Heat Gain";
            else if (input == 17) returnvalue = "Zone Infiltration Latent Heat Loss";
            else if (input == 18) returnvalue = "Zone/Sys Sensible Heating Energy";
            else if (input == 19) returnvalue = "Zone/Sys Sensible Cooling Energy";
            else if (input == 20) returnvalue = "Zone/Sys Air Temperature at Thermostat";
            else if (input == 21) returnvalue = "Zone Air Humidity Ratio";
            else if (input == 22) returnvalue = "Zone Air Relative Humidity";
            else if (input == 23) returnvalue = "Zone Lights Return Air Heat Gain";
            else if (input == 24) returnvalue = "Zone Lights Total Heat Gain";
            else if (input == 25) returnvalue = "Zone Infiltration Air Change Rate";
            else if (input == 26) returnvalue = "Zone Air Balance Internal Convective Gains Rate";
            else if (input == 27) returnvalue = "Zone Air Balance Surface Convection Rate";
            else if (input == 28) returnvalue = "Zone Air Balance Interzone Air Transfer Rate";
            else if (input == 29) returnvalue = "Zone Air Balance Outdoor Air Transfer Rate";
            else if (input == 30) returnvalue = "Zone Air Balance System Air Transfer Rate";
            else if (input == 31) returnvalue = "Zone Air Balance Air Energy Storage Rate";

            else if (input == 32) returnvalue = "System Node Temp";

            else if (input == 33) returnvalue = "Refrigerated Case Latent Zone Credit Energy";
            else if (input == 34) returnvalue = "Refrigerated Case Sensible Cooling HVAC RA Credit Energy";
            else if (input == 35) returnvalue = "Refrigerated Case Sensible Heating HVAC RA Credit Energy";
            else if (input == 36) returnvalue = "Refrigerated Case Latent HVAC RA Credit Energy";
            else if (input == 37) returnvalue = "Refrigerated Case Evaporator Fan Electric Consumption";
            else if (input == 38) returnvalue = "Refrigerated Case Lighting Electric Consumption";
            else if (input == 39) returnvalue = "Refrigerated Case Anti-Sweat Electric Consumption";
            else if (input == 40) returnvalue = "Refrigerated Case Defrost Electric Consumption";
            else if (input == 41) returnvalue = "Refrigeration Compressor Rack Electric Consumption";
            else if (input == 42) returnvalue = "Refrigeration Compressor Rack Condenser Fan Electric Consumption";
            else if (input == 43) returnvalue = "Refrigeration Compressor Rack Evap Condenser Pump Elec Consumption";
            else if (input == 44) returnvalue = "Refrigeration Compressor Rack Evap Cond Basin Heater Elec Consumption";
            else if (input == 45) returnvalue = "Rack Sensible Heating Energy To Zone";
            else if (input == 46) returnvalue = "Rack Sensible Heating Energy To HVAC Return Air";

            return returnvalue;
        }
    }

    /// <summary>
    /// readinvariabledata must run first, because it sets nvariables and vartypes, fills Variables,
    /// and converts columns in place by their code. writeoutvariabledata then dumps the result.
    /// </summary>
    public class PostProcVariable                               //Class to read in data, perform unit conversion, write out
    {
        /// <summary>
        /// Indexed [column, hour of year], with room for 256 columns.
        /// </summary>
        public double[,] Variables = new double[256, 8760];
        public int nvariables;
        /// <summary>
        /// Code of each column from variabletypesclass, parallel to the first index of Variables.
        /// It picks the conversion applied after reading.
        /// </summary>
        public int[] vartypes = new int[256];

        /// <summary>
        /// Delegates to variabletypesclass, so header parsing here uses the same codes as
        /// Output:Variable handling.
        /// </summary>
        public int whichvariabletype(string input)
        {
            int returnvalue = 0;

            variabletypesclass variabletypesclass = new variabletypesclass();
            returnvalue = variabletypesclass.whichvariabletype(input);

            return returnvalue;
        }

        /// <summary>
        /// Writes one line per hour for all 8760 hours, each value followed by two spaces in
        /// default double formatting. StreamWriter replaces any existing file.
        /// </summary>
        public void writeoutvariabledata(string outfile)
        {
            using (StreamWriter sw = new StreamWriter(outfile))
            {
                for (int i = 0; i < 8760; i++)
                {
                    for (int j = 0; j < nvariables; j++)
                    {
                        sw.Write("{0}  ",Variables[j,i]);
                    }
                    sw.WriteLine();
                }
            }
        }

        public void readinvariabledata(string infile)
        {
            doubledecision ddclass = new doubledecision();

            using (StreamReader sr = new StreamReader(infile))
            {
                bool startreading = false;
                string line;
                int counter = 0;
                while((line=sr.ReadLine())!=null)
                {
                    if (line.Contains("Date/Time"))                     //first line is title and date time, so this reads the variable titles
                    {
                        // The split drops empty entries, so entry 0 is the Date/Time column and
                        // each later entry names one variable. A header with more than 257 entries
                        // would overflow vartypes.
                        string[] tempstring1 = line.Split(new string[] {","},StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 1; i < tempstring1.Length; i++)
                        {
                            vartypes[i-1] = whichvariabletype(tempstring1[i].Trim());
                        }

                        // nvariables counts the columns after Date/Time. Any later line containing
                        // "Date/Time" would reset it and the column codes.
                        nvariables = tempstring1.Length - 1;
                    }
                    else
                    {
                        if (startreading == false && line != "" && line.Contains("01/01")) startreading = true;         //will start reading at 01/01 first day of year
                        // The start test is a plain substring check, so "01/01" anywhere in a
                        // non-empty line turns reading on. Lines between the header and that point
                        // are skipped.
                        if (startreading == true)
                        {
                            // Blank lines after the start still advance counter, leaving that hour
                            // at its previous value (0 on a new object).
                            if (line != "")
                            {
                                // Because empty entries are removed, a blank field moves later
                                // values one column left. A row with fewer than nvariables + 1
                                // entries throws IndexOutOfRangeException.
                                string[] tempstring = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                string timestampstring = tempstring[0].Trim();

                                // A row that arrives after counter reaches 8760 throws
                                // IndexOutOfRangeException when it is stored.
                                for (int i = 1; i < nvariables+1; i++)
                                {
                                    Variables[i-1, counter] = ddclass.doubleoutput(tempstring[i].Trim());       //doubledecision class will return a 0 if not a number
                                }
                            }
                            counter++;                  //counter is the hour of the year
                        }
                    }
                }
            }

            // Conversion covers all 8760 hours no matter how many were read, so an unread
            // temperature hour at 0 becomes 32.0. Codes above 5 are left exactly as read.
            for (int i = 0; i < nvariables; i++)
            {
                if (vartypes[i] == 0 || vartypes[i] == 3 || vartypes[i] == 4)                           //temperature conversions from C to F
                {
                    for (int j = 0; j < 8760; j++)
                    {
                        double conversion = 0;
                        // Example: 20 becomes 20 × 1.8 + 32 = 68.0, then is rounded to one
                        // decimal.
                        conversion = Variables[i, j] * 1.8 + 32;
                        Variables[i, j] = Math.Round(conversion, 1);
                    }
                }
                else if (vartypes[i] == 1 || vartypes[i] == 2)                                          //conversion factor 0.00094781712, rounded to 3 decimals
                {
                    for (int j = 0; j < 8760; j++)
                    {
                        double conversion = 0;
                        // Example: 1000 × 0.00094781712 = 0.94781712, which is stored as 0.948.
                        conversion = Variables[i, j] * 0.00094781712;
                        Variables[i, j] = Math.Round(conversion, 3);
                    }
                }
                else if (vartypes[i] == 5)                                          //rounding to 7 decimals, no conversion
                {
                    for (int j = 0; j < 8760; j++)
                    {
                        double conversion = 0;
                        conversion = Variables[i, j];
                        Variables[i, j] = Math.Round(conversion, 7);
                    }
                }
            }
        }
    }

    public class VariableDeclarations                       //overall class to write out variables for output
    {
        ovd outputvd = new ovd();
        /// <summary>
        /// Room for 100 entries. Only the first nvariables are written, and each must be assigned
        /// before writeout, since a null slot throws NullReferenceException there.
        /// </summary>
        public outputvariables[] variablesforoutput = new outputvariables[100];
        public int nvariables;

        public void writeout(StreamWriter sw)
        {
            // The dictionary object comes first, then a blank line, then each Output:Variable
            // object in array order.
            outputvd.write(sw);
            sw.WriteLine();
            for (int i = 0; i < nvariables; i++)
            {
                variablesforoutput[i].writeout(sw);
            }
        }
    }

    public class ovd                                        //output variable dictionary
    {
        private string title = "Output:VariableDictionary";
        private string type = "Regular";            //Field 1 (first is auto written out

        /// <summary>
        /// Writes the object directly instead of through basicwriteout: the type line ends with a
        /// comma, and the single field ends with a semicolon and its label.
        /// </summary>
        public void write(StreamWriter sw)
        {
            sw.WriteLine("  {0},",title);
            sw.WriteLine("  {0};                 !- Key Field",type);
        }
    }

    /// <summary>
    /// Converts one Output:Variable object between text and codes. readin turns the name and
    /// frequency into integers, and writeout turns them back. The key that was read is not kept,
    /// and "*" is always written as the key.
    /// </summary>
    public class outputvariables                            //for output this inludes the keyvalue to for surfaces and zone, not for systems
    {
        private string objecttype = "Output:Variable";
        private string[] outputdata = new string[3];
        private string[] outputdescription = new string[3];
        private string key;
        public int whichvariable;
        /// <summary>
        /// Frequency codes 0 to 7 run from Detailed to Annual, in the order listed in setinput and
        /// setoutput.
        /// </summary>
        public int frequency;

        /// <summary>
        /// Filled by readin: index 0 is the key, 1 the variable name and 2 the frequency text.
        /// </summary>
        private string[] inputdata = new string[3];

        private void setinput()
        {
            variabletypesclass vtclass = new variabletypesclass();
            // A name that matches none of the known names becomes code 0, which is written back
            // later as Outdoor Dry Bulb.
            whichvariable = vtclass.whichvariabletype(inputdata[1]);

            // The frequency text must match exactly, including case. Anything else leaves
            // frequency unchanged, which is 0 (Detailed) on a new object.
            if (inputdata[2] == "Detailed") frequency = 0;
            else if (inputdata[2] == "Timestep") frequency = 1;
            else if (inputdata[2] == "Hourly") frequency = 2;
            else if (inputdata[2] == "Daily") frequency = 3;
            else if (inputdata[2] == "Monthly") frequency = 4;
            else if (inputdata[2] == "RunPeriod") frequency = 5;
            else if (inputdata[2] == "Environment") frequency = 6;
            else if (inputdata[2] == "Annual") frequency = 7;
        }

        private void setoutput()
        {
            outputdescription[0] = "Key Value";
            outputdescription[1] = "Variable Name";
            outputdescription[2] = "Reporting Frequency";

            outputdata[0] = "*";

            variabletypesclass vtclass = new variabletypesclass();
            // An unknown code produces an empty variable name.
            outputdata[1] = vtclass.whichvariable(whichvariable);

            // A code outside 0 to 7 leaves outputdata[2] as an earlier call set it, or null.
            if (frequency == 0) outputdata[2] = "Detailed";
            else if (frequency == 1) outputdata[2] = "Timestep";
            else if (frequency == 2) outputdata[2] = "Hourly";
            else if (frequency == 3) outputdata[2] = "Daily";
            else if (frequency == 4) outputdata[2] = "Monthly";
            else if (frequency == 5) outputdata[2] = "RunPeriod";
            else if (frequency == 6) outputdata[2] = "Environment";
            else if (frequency == 7) outputdata[2] = "Annual";
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwclass = new basicwriteout();
            // 2 is the index of the last of the three fields.
            bwclass.write(sw, objecttype, 2, outputdata, outputdescription);
        }

        public void readin(StreamReader sr)
        {
            basicreadin brclass = new basicreadin();
            // Reads exactly three fields. setinput has to follow, because the codes are derived
            // from inputdata only there.
            inputdata = brclass.read(sr, 3);
            setinput();
        }
    }
    /// <summary>
    /// Builds AirTerminal:SingleDuct:VAV:Reheat from its fields. Two integer codes become keywords,
    /// and the numeric fields are turned into text by doubledecision.stringoutput.
    /// </summary>
    public class EPAirTerminalSingleDuctVAVReheat                  //AirTerminal:SingleDuct:VAV:Reheat - Fields other than variable flow with hot water
    {
        //Class information
        public string objecttype = "AirTerminal:SingleDuct:VAV:Reheat";

        //Field Variables

        public string name;
        public string availshedulename;
        public string damperairoutletnodename;
        public string airinletnodename;
        public double maxairflowrate;
        /// <summary>
        /// 0 writes Constant and 1 writes Scheduled. Other values leave field 5 unchanged.
        /// </summary>
        public int zoneminimumairflowinputmethod;
        public double constantminairflowfraction;
        public string minairflowfractionschedule;
        public string hotwaterinletnode;
        /// <summary>
        /// 0 to 3 select the Water, Electric, Gas or Steam heating coil type. Other values leave
        /// field 9 unchanged.
        /// </summary>
        public int reheatcoilobjectype;
        public string reheatcoilname;
        public double maxhotwaterflowrate;
        public double minhotwaterflowrate;
        public string airoutletnodename;

        public double convergencetolerance;
        public string damperheatingaction;

        private string[] outputdata = new string[16];
        private string[] outputdescription = new string[16];

        private void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = availshedulename;
            outputdata[2] = damperairoutletnodename;
            outputdata[3] = airinletnodename;

            doubledecision ddclass = new doubledecision();

            outputdata[4] = ddclass.stringoutput(maxairflowrate);

            if (zoneminimumairflowinputmethod == 0) outputdata[5] = "Constant";
            else if (zoneminimumairflowinputmethod == 1) outputdata[5] = "Scheduled";

            outputdata[6] = ddclass.stringoutput(constantminairflowfraction);
            outputdata[7] = minairflowfractionschedule;
            outputdata[8] = hotwaterinletnode;

            if (reheatcoilobjectype == 0) outputdata[9] = "Coil:Heating:Water";
            else if (reheatcoilobjectype == 1) outputdata[9] = "Coil:Heating:Electric";
            else if (reheatcoilobjectype == 2) outputdata[9] = "Coil:Heating:Gas";
            else if (reheatcoilobjectype == 3) outputdata[9] = "Coil:Heating:Steam";

            outputdata[10] = reheatcoilname;
            outputdata[11] = ddclass.stringoutput(maxhotwaterflowrate);
            outputdata[12] = ddclass.stringoutput(minhotwaterflowrate);
            outputdata[13] = airoutletnodename;

            outputdata[14] = ddclass.stringoutput(convergencetolerance);
            outputdata[15] = damperheatingaction;

            //Field Descriptions//
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Damper Air Outlet Node Name";
            outputdescription[3] = "Air Inlet Node Name";
            outputdescription[4] = "Maximum Air Flow Rate {m3/s}";
            outputdescription[5] = "Zone Minimum Air Flow Input Method";
            outputdescription[6] = "Constant Minimum Air Flow Fraction";
            outputdescription[7] = "Minimum Air Flow Fraction Schedule Name";
            outputdescription[8] = "Hot Water or Steam Inlet Node Name";
            outputdescription[9] = "Reheat Coil Object Type";
            outputdescription[10] = "Reheat Coil Name";
            outputdescription[11] = "Maximum Hot Water or Steam Flow Rate {m3/s}";
            outputdescription[12] = "Minimum Hot Water or Steam Flow Rate {m3/s}";
            outputdescription[13] = "Air Outlet Node Name";
            outputdescription[14] = "Convergence Tolerance";
            outputdescription[15] = "Damper Heating Action";
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwclass = new basicwriteout();
            // 15 is the index of the last of the 16 fields, so the call always covers convergence
            // tolerance and damper heating action.
            bwclass.write(sw, "AirTerminal:SingleDuct:VAV:Reheat", 15, outputdata, outputdescription);
        }
    }
    /// <summary>
    /// Builds AirLoopHVAC:ReturnPlenum: four fixed fields followed by a variable number of inlet
    /// node fields, with the written length set by ninnodes.
    /// </summary>
    public class EPairloopHVACreturnplenum                       //Class based on EnergyPlus AirLoopHVAC:ReturnPlenum class; name; zonename; zonenode; outletnode; Inletnodes x ninnodes
    {
        //Class information//
        public string objecttype = "AirLoopHVAC:ReturnPlenum";
        
        //Field Variables//
        public string name;
        public string zonename;
        public string zonenodename;
        public string outletnodename;
        /// <summary>
        /// Only the first ninnodes entries are used. Up to 30 fit, and an ninnodes above 30 throws
        /// in setoutput when index 30 is reached.
        /// </summary>
        public string[] inletnodename = new string[30];
        public int ninnodes;

        private string[] outputdata = new string[34];              //30 inlet nodes plus four (name,zone,zonenode,outlet)
        private string[] outputdescription = new string[34];

        private void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = zonename;
            outputdata[2] = zonenodename;
            outputdata[3] = outletnodename;

            outputdescription[0] = "Name";
            outputdescription[1] = "Zone Name";
            outputdescription[2] = "Zone Node Name";
            outputdescription[3] = "Outlet Node Name";

            // Inlet i goes to slot i + 4, after the four fixed fields, and is labelled from 1. For
            // example, ninnodes = 2 fills slots 4 and 5 with "Inlet 1 Node Name" and "Inlet 2 Node
            // Name".
            for (int i = 0; i < ninnodes; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Inlet ");
                sb.Append(i + 1);
                sb.Append(" Node Name");

                outputdata[i + 4] = inletnodename[i];
                outputdescription[i + 4] = sb.ToString();
            }
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwclass = new basicwriteout();
            // ninnodes + 3 is the last filled slot: 5 with two inlets, or 3 with none, in which
            // case only the four fixed fields go out.
            bwclass.write(sw, "AirLoopHVAC:ReturnPlenum", ninnodes + 3, outputdata, outputdescription);
        }
    }
}
