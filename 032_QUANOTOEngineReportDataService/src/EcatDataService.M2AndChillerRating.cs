/*
 * Builds two unit rating report models, one for M2 units and one for chillers, from a single order
 * row. Each public builder fetches the row with GetOrderData and parses its serialized performance
 * values once. It then passes that PerformanceValues object to private helpers, and each helper
 * returns one report section as a list of label/value rows with a left and a right column.
 * Exceptions thrown inside the builder's try block are caught and recorded on the model, so
 * callers check ContainException instead of handling the exception. GetOrderData,
 * GetElectricalDataTable, GetElectricalDataTable2 and _logger belong to the wider partial class
 * and are used here as they are.
 */
using QUANOTO.DataAccess.Repository;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUANOTO.Engine.Report.DataService
{
    /// <summary>
    /// EcatDataService gets data from ecat db
    /// </summary>
    public partial class EcatDataService : IEcatDataService
    {
        //Main
        public M2UnitRatingModel GetM2UnitRatingModel(ReportRequest request)
        {
            // The identifying guids and ContainException are set before the try block, so even a
            // failed build returns a model tied to its order. ContainException stays false unless
            // the catch block runs.
            M2UnitRatingModel model = new M2UnitRatingModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                ContainException = false
            };

            try
            {
                // This one row supplies every column the builder reads: Tag, ProductDesc,
                // PerformanceValues, JobName and JobNumber.
                DataRow orderData = GetOrderData(request);
                model.UnitTag = orderData.Field<string>("Tag");
                model.FeatureString = orderData.Field<string>("ProductDesc");

                string altitude = "";
                // The performance values are parsed once here, and the same instance is passed to
                // every section helper below.
                PerformanceValues dataValues = PerformanceValues.CreateInstance(orderData.Field<string>("PerformanceValues"));

                altitude = dataValues.GetValue(ReportDictionaryJobInformation.Altitude);

                // The feature string object is built from a performance value, not from the
                // ProductDesc column assigned above. It is used only by the electrical data table.
                FeatureString fsObj = FeatureString.CreateInstance(dataValues.GetValue(ReportDictionaryGeneralInformation.FeatureString));

                // The first row fills both column pairs with job name and number. The second row
                // sets only the left pair, so its right side keeps the defaults of
                // GenericReportInfo.
                model.JobInfo = new List<GenericReportInfo>{
                    new(){ LeftCategory = "Job Name: ",  LeftValue = orderData["JobName"].ToString(), RightCategory = "Job Number: ",  RightValue = orderData["JobNumber"].ToString()  },
                    new(){ LeftCategory = "Altitude: ",  LeftValue = altitude },
                };

                // The sections are assigned in order. If any helper throws, the sections after it
                // are never assigned, and the model is returned with ContainException set by the
                // catch block.
                model.UnitInfo = GetM2UnitInfo(dataValues);
                model.CoolingSection = GetM2CoolingSection();
                model.HeatingSection = GetM2HeatingSection();
                model.ElectricalData = GetM2ElectricalData(dataValues);
                model.ElectricalDataTable = GetElectricalDataTable(fsObj, dataValues);

            }
            catch (Exception ex)
            {
                // The row variable from the try block is out of scope here, so the order row is
                // fetched again. This lets the failed report still show the product description.
                DataRow orderData = GetOrderData(request);
                model.FeatureString = orderData.Field<string>("ProductDesc");
                model.ContainException = true;
                // The message is built as a header line, the exception message, a blank line, a
                // "Stack Trace:" label and the stack trace, so a report viewer can show it as it
                // stands.
                model.Exception = "Unit Rating Exception: " + "\n" + ex.Message.ToString() + "\n\n Stack Trace: " + "\n" + ex.StackTrace.ToString();
                // The null-conditional call skips logging when no logger is available, and the
                // model is still returned.
                _logger?.LogError(ex, "[GetM2UnitRatingModel]");
            }

            return model;
        }

        /// <summary>
        /// The winter labels carry empty values, and no performance values are read. The heating
        /// section is therefore a fixed row whose layout does not depend on the order.
        /// </summary>
        private List<GenericReportInfo> GetM2HeatingSection()
        {
            return new(){
                    new(){ LeftCategory = "Winter Ambient: ",  LeftValue="", RightCategory = "Winter Return: ", RightValue="" }
                };
        }

        /// <summary>
        /// The first value uses the templated GetValue overload. Its {0}, {1} and {2} slots line up
        /// with the voltage, phase and frequency keys that follow, in that order, and produce one
        /// combined rating text.
        /// </summary>
        private List<GenericReportInfo> GetM2ElectricalData(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory =  "Rating: ",
                           LeftValue= values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplate.PowerSupplyVoltage, ReportDictionaryNameplate.PowerSupplyPhase, ReportDictionaryNameplate.PowerSupplyFrequency),
                           RightCategory = "Min Circuit Amp: ",
                           RightValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyMCA)
                    },
                    new(){  LeftCategory = "Unit FLA: ",
                            LeftValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyFLA),
                            RightCategory = "Max Overcurrent: ",
                            RightValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyOvercurrent)
                    }
                };
        }

        /// <summary>
        /// Like the heating section, this section has no input and returns one row of summer labels
        /// with empty values.
        /// </summary>
        private List<GenericReportInfo> GetM2CoolingSection()
        {
            return new(){
                    new(){ LeftCategory = "Summer Ambient: ",  LeftValue="", RightCategory = "Summer Return: ", RightValue="" }
                };
        }

        /// <summary>
        /// Only the left column is used in these rows. The entry with an empty LeftCategory acts as
        /// a blank spacer between unit weight and the airflow rows. Airflow, static pressure and
        /// damper values are combined into one cell through " / " templates, one slot per key in
        /// the order listed.
        /// </summary>
        private List<GenericReportInfo> GetM2UnitInfo(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "Unit Weight: ",  LeftValue=values.GetValue(ReportDictionaryUnitInformation.UnitWeight) },
                    new(){ LeftCategory = "" },
                    new(){ LeftCategory = "Supply Airflow/ESP: ",
                           LeftValue = values.GetValue("{0} / {1}", ReportDictionaryUnitInformation.SupplyAirFlow, ReportDictionaryUnitInformation.SupplyEStaticPressure)
                    },
                    new(){ LeftCategory = "Return Airflow/ESP/Damper: ",
                           LeftValue= values.GetValue("{0} / {1} / {2}",  ReportDictionaryUnitInformation.ReturnAirFlow, ReportDictionaryUnitInformation.ReturnEstaticPressure, ReportDictionaryUnitInformation.ReturnDamper)
                    },
                    new(){ LeftCategory = "Outside Airflow: ",   LeftValue= values.GetValue(ReportDictionaryUnitInformation.OutsideAirflow)  },
                    new(){ LeftCategory = "Exhaust Airflow/ESP/Damper: ",
                           LeftValue= values.GetValue("{0} / {1} / {2}",  ReportDictionaryUnitInformation.ExhaustAirFlow, ReportDictionaryUnitInformation.ExhaustEstaticPressure, ReportDictionaryUnitInformation.ExhaustDamper)
                    }
                };
        }

        //Chiller
        public ChillerUnitRatingModel GetChillerUnitRatingModel(ReportRequest request)
        {
            // The chiller builder follows the M2 pattern: identifying fields are set before the
            // try block, and ContainException stays false unless the catch block runs.
            var model = new ChillerUnitRatingModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                ContainException = false
            };

            try
            {
                // This row provides the tag, product description, serialized performance values
                // and job columns used below.
                DataRow orderData = GetOrderData(request);
                model.UnitTag = orderData.Field<string>("Tag");
                string fsString = orderData.Field<string>("ProductDesc");
                model.FeatureString = fsString;

                string altitude = "";
                // All chiller section helpers read from this single parsed instance.
                PerformanceValues dataValues = PerformanceValues.CreateInstance(orderData.Field<string>("PerformanceValues"));

                altitude = dataValues.GetValue(ReportDictionaryJobInformation.Altitude);

                FeatureString fsObj = FeatureString.CreateInstance(dataValues.GetValue(fsString));

                // The job rows are built the same way as in the M2 model: job name and number
                // share one row, and altitude fills only the left pair.
                model.JobInfo = new List<GenericReportInfo>{
                    new(){ LeftCategory = "Job Name: ",  LeftValue = orderData["JobName"].ToString(), RightCategory = "Job Number: ",  RightValue = orderData["JobNumber"].ToString()  },
                    new(){ LeftCategory = "Altitude: ",  LeftValue = altitude },
                };

                // Each helper reads the shared performance values independently. An exception in
                // one of them stops the remaining assignments and leads to the catch block.
                model.PhysicalSpec = GetChillerPhysicalSpec(dataValues);
                model.ServiceConditions = GetChillerServiceConditions(dataValues);   
                model.Cooler = GetChillerCoolerSection(dataValues);
                model.Condenser = GetChillerCondenserSection(dataValues);
                model.RatingInfo = GetChillerRatingInfo(dataValues);

                model.ElectricalCharacteristic = GetChillerElectricalCharacter(dataValues);
                // Both electrical tables are built from the same feature string object and
                // performance values, and each is stored in its own model property.
                model.ElectricalDataTable = GetElectricalDataTable(fsObj, dataValues);
                model.ElectricalDataTable2 = GetElectricalDataTable2(fsObj, dataValues);


            }
            catch (Exception ex)
            {
                // As in the M2 builder, the order row is fetched again in the catch block, so the
                // description is still filled in before the error text is recorded.
                DataRow orderData = GetOrderData(request);
                model.FeatureString = orderData.Field<string>("ProductDesc");
                model.ContainException = true;
                // The error text uses the same layout as the M2 builder, so both report types show
                // failures the same way.
                model.Exception = "Unit Rating Exception: " + "\n" + ex.Message.ToString() + "\n\n Stack Trace: " + "\n" + ex.StackTrace.ToString();
                // The method name in the log tag identifies which builder failed.
                _logger?.LogError(ex, "[GetChillerUnitRatingModel]");
            }

            return model;
        }

        /// <summary>
        /// This reads the same four nameplate keys as GetM2ElectricalData with different labels and
        /// a different layout. Overcurrent protection sits on the left of the second row and
        /// minimum circuit ampacity on the right.
        /// </summary>
        private List<GenericReportInfo> GetChillerElectricalCharacter(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "Unit Power Supply: ",
                           LeftValue= values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplate.PowerSupplyVoltage, ReportDictionaryNameplate.PowerSupplyPhase, ReportDictionaryNameplate.PowerSupplyFrequency),
                           RightCategory = "Unit Rated (FLA): ",
                           RightValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyFLA)
                    },
                    new(){  LeftCategory = "Max. Overcurrent Protection (MOP): ",
                            LeftValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyOvercurrent),
                            RightCategory = "Unit Min. Circuit Ampacity (MCA): ",
                            RightValue= values.GetValue(ReportDictionaryNameplate.PowerSupplyMCA)
                    }
                };
        }

        /// <summary>
        /// The EER row sets only the left pair, and its value comes from a single templated lookup
        /// over three energy efficiency keys. The second row pairs IPLV with the selection software
        /// version.
        /// </summary>
        private List<GenericReportInfo> GetChillerRatingInfo(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "EER at AHRI Conditions: ",
                           LeftValue = values.GetValue("|0|{0}|{1}|0|0|0|0|0|{2}", ReportDictionaryEnergyEfficiency.EERUnitConditions, ReportDictionaryEnergyEfficiency.EERPumpCoolingConditions, ReportDictionaryEnergyEfficiency.EERChillerConditions),
                    },
                    new(){ LeftCategory = "IPLV.IP at AHRI Conditions: ",
                           LeftValue= values.GetValue(ReportDictionaryEnergyEfficiency.IPLVIPConditions),
                           RightCategory = "Chiller Selection Software Version: ",
                           RightValue = values.GetValue(ReportDictionaryEnergyRecovery.ChillerSoftwareVersion)
                    }
                };
        }

        /// <summary>
        /// Dry bulb and wet bulb temperatures are joined with a newline, so they stack inside one
        /// cell. The control supplier and model are joined with " \n ", which keeps a space on each
        /// side of the line break.
        /// </summary>
        private List<GenericReportInfo> GetChillerCondenserSection(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "Design Ambient (DB/WB): ",
                           LeftValue= values.GetValue(ReportDictionaryChillerRating.AmbientTemperature) + "\n" + values.GetValue(ReportDictionaryChillerRating.AmbientWetBulbTemperature),
                           RightCategory = "Low Ambient Control: ",
                           RightValue= values.GetValue(ReportDictionaryChillerRating.ControlSupplier)+ " \n "  + values.GetValue(ReportDictionaryChillerRating.ControlModel)
                    }
                };
        }

        /// <summary>
        /// Each of the five rows pairs a fluid property on the left with a pressure drop or flow
        /// rate on the right. Both pressure drop cells show the entering and leaving values
        /// separated by " / ".
        /// </summary>
        private List<GenericReportInfo> GetChillerCoolerSection(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory =  "Model: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.Model), RightCategory = "Fouling Factor: ",   RightValue = values.GetValue(ReportDictionaryChillerRating.FluidFoulingFactor) },
                    new(){ LeftCategory = "Fluid: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.Fluid), RightCategory = "HXC Pressure Drop: ",          RightValue = values.GetValue(ReportDictionaryChillerRating.EnteringPressureDrop) + " / " +  values.GetValue(ReportDictionaryChillerRating.LeavingPressureDrop)}, 
                    new(){ LeftCategory = "Entering Fluid Temp: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.EnteringFluidTemperature),  RightCategory = "Total Pressure Drop:",      RightValue = values.GetValue(ReportDictionaryChillerRating.TotalEnteringPressureDrop) + " / " +values.GetValue(ReportDictionaryChillerRating.TotalLeavingPressureDrop)},
                    new(){ LeftCategory = "Leaving Fluid Temp: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.LeavingFluidTemperature),  RightCategory = "Design Fluid Flow Rate: ",    RightValue = values.GetValue(ReportDictionaryChillerRating.DesignFluidFlowRate)},
                    new(){ LeftCategory = "Fluid Freezing Point: ", LeftValue= values.GetValue(ReportDictionaryChillerRating.FluidFreezingPoint),       RightCategory = "Min Fluid Flow Rate: ",        RightValue = values.GetValue(ReportDictionaryChillerRating.MinFluidFlowRate) }
                };
        }

        /// <summary>
        /// This section has eight full rows. The full-load value gets a "%" suffix after lookup,
        /// and the loop temperature cell joins minimum and maximum with " / ". Every other cell
        /// shows one looked-up value as it is.
        /// </summary>
        private List<GenericReportInfo> GetChillerServiceConditions(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "Percent of Full Load: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.PercentFullLoad) + "%", RightCategory = "Unit kW Per Ton: ",   RightValue = values.GetValue(ReportDictionaryChillerRating.UnitKWPerTon) }, 
                    new(){ LeftCategory = "Capacity (Tons): ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.Capacity),          RightCategory = "Compressor kW Per Ton: ",  RightValue = values.GetValue(ReportDictionaryChillerRating.CompressorKWPerTon)},
                    new(){ LeftCategory = "Unit Power: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.Power),             RightCategory = "Energy Efficiency: ",      RightValue = values.GetValue(ReportDictionaryChillerRating.EnergyEfficiency)},
                    new(){ LeftCategory = "Compressor Power: ", LeftValue= values.GetValue(ReportDictionaryChillerRating.CompressorPower),    RightCategory = "Unit NPLV.IP: ",           RightValue = values.GetValue(ReportDictionaryChillerRating.UnitNPLVIP)},
                    new(){ LeftCategory = "Fan Power: ",      LeftValue= values.GetValue(ReportDictionaryChillerRating.FanPower),            RightCategory = "Unit NPLV.IP): ",          RightValue = values.GetValue(ReportDictionaryChillerRating.UnitIPLVIP)},
                    new(){ LeftCategory = "Building PD: ",    LeftValue= values.GetValue(ReportDictionaryChillerRating.BuildingPressureDrop),RightCategory = "Min/Max Loop Temperature: ",RightValue = values.GetValue(ReportDictionaryChillerRating.MinLoopTemperature) + " / " + values.GetValue(ReportDictionaryChillerRating.MaxLoopTemperature) },
                    new(){ LeftCategory = "Loop Volume: ",    LeftValue= values.GetValue(ReportDictionaryChillerRating.LoopVolume),         RightCategory = "Building Flow Rate: ",     RightValue = values.GetValue(ReportDictionaryChillerRating.BuildingFlowRate) },
                    new(){ LeftCategory = "Water Connection Sizes: ", LeftValue= values.GetValue(ReportDictionaryChillerRating.WaterConnectionSizes), RightCategory = "Max Op. Pressure: ",         RightValue = values.GetValue(ReportDictionaryChillerRating.MaxOperatingPressure) }
                };
        }

        /// <summary>
        /// The left column lists compressor and dimensions, and the right column lists weights and
        /// refrigerant. The height row has no right-hand pair, so its right side keeps the defaults
        /// of GenericReportInfo.
        /// </summary>
        private List<GenericReportInfo> GetChillerPhysicalSpec(PerformanceValues values)
        {
            return new(){
                    new(){ LeftCategory = "Compressor: ",   LeftValue= values.GetValue(ReportDictionaryChillerRating.Compressor),     RightCategory = "Shipping Weight: ",    RightValue = values.GetValue(ReportDictionaryUnitInformation.ShippingWeight) },
                    new(){ LeftCategory = "Length: ",       LeftValue= values.GetValue(ReportDictionaryUnitInformation.UnitLength).ToString(), RightCategory = "Operational Weight: ",  RightValue = values.GetValue(ReportDictionaryUnitInformation.UnitWeight) },
                    new(){ LeftCategory = "Width: ",        LeftValue= values.GetValue(ReportDictionaryUnitInformation.UnitWidth),    RightCategory = "Refrigerant: ",        RightValue = values.GetValue(ReportDictionaryJobInformation.RefrigerantType) },
                    new(){ LeftCategory = "Height: ",       LeftValue= values.GetValue(ReportDictionaryUnitInformation.UnitHeight)}
                };
        }
    }
}
