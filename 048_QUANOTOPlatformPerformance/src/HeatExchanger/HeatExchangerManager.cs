/*
 * Builds heat exchanger models for the performance calculation from database records, and holds
 * the geometry and thermal helpers they share. Most factory methods ask PerformanceDAO for rows by
 * model name and check or test how many came back. They usually compute internal refrigerant
 * volumes with CalculateCoilVolumes, then wrap the record in a concrete exchanger type chosen by
 * table, application type, operating mode or engine name. Fin-tube volume calculation depends on
 * GetCoilTubeSpacingValues and FinHeightToTubesHigh for tube size and count, and writes
 * VolumeInternal_in3 and VolumesPerCircuit_in3 back onto the coil it is given. The remaining
 * static methods compute effectiveness, condensate rate, frost risk along a line between two air
 * states, simple areas and volumes, and material conductivity.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Holds no fields; the only state it touches is the coil records passed in, several of which
    /// it mutates.
    /// </summary>
    internal static class HeatExchangerManager
    {
        #region Heat Exchanger

        /// <summary>
        /// Looks up a fin-and-tube coil by model name and requires exactly one row. The count
        /// check, given separate messages for none and too many plus the fin-tube error code, runs
        /// before LINQ Single, which itself throws unless there is exactly one row.
        /// </summary>
        internal static HeatExchangerFinTubeCoil GetHeatExchangerFinTubeCoilByModel(FeatureString fs, PerformanceDAO dao, string model)
        {
            var multiple = dao.GetHeatExchangerFinTubeCoilByModel(model);
            ExceptionService.CheckDataIsSingle(multiple, $"Could not find any definitions for '{model}' heat exchanger", $"Found too many definitions for '{model}' heat exchanger", fs, PlatformExceptionCode.HeatExchangerCoilNotFoundInDatabase);
            var singleCoil = multiple.Single();

            // This mutates the returned record, so every caller of this lookup gets a coil with
            // VolumeInternal_in3 set, NaN when its geometry fields are incomplete.
            CalculateCoilVolumes(singleCoil);

            return singleCoil;
        }

        /// <summary>
        /// Microchannel counterpart of the lookup above, using the microchannel error code; volumes
        /// come from the channel-and-header overload of CalculateCoilVolumes.
        /// </summary>
        internal static HeatExchangerMicrochannelDetailedModel GetHeatExchangerMicrochannelDetailedModelByModel(FeatureString fs, PerformanceDAO dao, string model)
        {
            var multiple = dao.GetHeatExchangerMicrochannelDetailedModelByModel(model);
            ExceptionService.CheckDataIsSingle(multiple, $"Could not find any definitions for '{model}' heat exchanger", $"Found too many definitions for '{model}' heat exchanger", fs, PlatformExceptionCode.MicrochannelCoilNotFoundInDatabase);
            var singleCoil = multiple.Single();

            CalculateCoilVolumes(singleCoil);

            return singleCoil;
        }

        /// <summary>
        /// Same lookup, keyed by the HeatExchangerModel string of a reheat model object.
        /// </summary>
        internal static HeatExchangerMicrochannelDetailedModel GetHeatExchangerMicrochannelDetailedModelByModel(FeatureString fs, PerformanceDAO dao, ModelReheat model)
        {
            var multiple = dao.GetHeatExchangerMicrochannelDetailedModelByModel(model.HeatExchangerModel);
            ExceptionService.CheckDataIsSingle(multiple,
                                               $"Could not find any definitions for '{model}' heat exchanger",
                                               $"Found too many definitions for '{model}' heat exchanger",
                                               fs,
                                               PlatformExceptionCode.MicrochannelCoilNotFoundInDatabase);
            var singleCoil = multiple.Single();

            CalculateCoilVolumes(singleCoil);

            return singleCoil;
        }

        /// <summary>
        /// Adds an optional desuperheater to the fin-tube path. A null or blank desuperheater name
        /// falls through to the overload without it, so the microchannel and Edt models are
        /// reachable only that way. Otherwise both names must resolve to single fin-tube coils,
        /// which are combined in one ECatCoil exchanger; on that branch config, oc and
        /// useEdtHeatExchanger are not consulted.
        /// </summary>
        internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger(FeatureString fs,
                                                                                           PerformanceDAO dao,
                                                                                           string model,
                                                                                           string desuperheaterModel,
                                                                                           string name,
                                                                                           PerformanceConfiguration config,
                                                                                           OperatingCondition oc,
                                                                                           double totalCapacityMultiplier = 1.0,
                                                                                           bool useEdtHeatExchanger = false)
        {
            IHeatExchangerAirToRefrigerant hx;
            if (string.IsNullOrWhiteSpace(desuperheaterModel))
            {
                hx = CreateRefrigerantToAirHeatExchanger(fs, dao, model, name, config, oc, totalCapacityMultiplier, useEdtHeatExchanger);
            }
            else
            {
                var mainCoil = GetHeatExchangerFinTubeCoilByModel(fs, dao, model);
                var desuperheaterCoil = GetHeatExchangerFinTubeCoilByModel(fs, dao, desuperheaterModel);

                hx = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(mainCoil, desuperheaterCoil, totalCapacityMultiplier);
            }
            hx.Name = name;
            return hx;
        }

        /// <summary>
        /// Chooses the model by which table holds the name. Exactly one fin-tube row gives a
        /// fin-tube model. Zero or several fin-tube rows send the name to the microchannel table,
        /// whose single-row check then decides. config is not read here.
        /// </summary>
        internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger(FeatureString fs,
                                                                                           PerformanceDAO dao,
                                                                                           string model,
                                                                                           string name,
                                                                                           PerformanceConfiguration config,
                                                                                           OperatingCondition oc,
                                                                                           double totalCapacityMultiplier = 1.0,
                                                                                           bool useEdtHeatExchanger = false)
        {
            IHeatExchangerAirToRefrigerant hx;
            var coils = dao.GetHeatExchangerFinTubeCoilByModel(model);
            if (coils.Count == 1)
            {
                // The volumes and the application-type rewrite below are applied to the object
                // returned by Clone, not to the element of the DAO list.
                var singleCoil = coils.Single().Clone();

                CalculateCoilVolumes(singleCoil);

                // The Edt model is used only when the caller asks for it, the unit is an
                // air-source heat pump, and the application type passes a substring test against
                // "E;C", so "E" and "C" qualify; a null type makes string.Contains throw. Every
                // other case falls back to the ECatCoil model, which, unlike the Edt model,
                // receives the capacity multiplier.
                if (useEdtHeatExchanger == true
                    && fs.UnitOptions.Has_AirSourceHeatPump == true
                    && "E;C".Contains(singleCoil.HeatExchangerApplicationType))
                {
                    // Must run before the Edt factory, which accepts only ID or OD and would throw
                    // NotImplementedException for E or C.
                    UpdateHeatExchangerFinTubeCoil(singleCoil);

                    hx = CreateFinAndTubeRefrigerantHeatExchanger_Edt(fs, singleCoil, oc.OperatingMode);
                }
                else
                {
                    hx = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(singleCoil, totalCapacityMultiplier);
                }
            }
            else
            {
                var singleCoil = GetHeatExchangerMicrochannelDetailedModelByModel(fs, dao, model);

                // The microchannel lookup already computed these volumes; the method depends only
                // on coil fields, so repeating it writes the same values.
                CalculateCoilVolumes(singleCoil);

                hx = new MicrochannelDetailedModel(singleCoil);
            }
            hx.Name = name;
            return hx;
        }

        /// <summary>
        /// Variant without Edt or desuperheater support. One fin-tube row yields an ECatCoil model
        /// with the multiplier; anything else goes to the microchannel lookup. Here the fin-tube
        /// record is not cloned, so its computed volumes are written onto the object the DAO
        /// returned.
        /// </summary>
        internal static IHeatExchangerAirToRefrigerant CreateRefrigerantToAirHeatExchanger(FeatureString fs, PerformanceDAO dao, string model, string name, double totalCapacityMultiplier = 1)
        {
            IHeatExchangerAirToRefrigerant hx;
            List<HeatExchangerFinTubeCoil> multipleCoils = dao.GetHeatExchangerFinTubeCoilByModel(model);
            if (multipleCoils.Count == 1)
            {
                HeatExchangerFinTubeCoil singleFinTubeCoil = multipleCoils.Single();

                CalculateCoilVolumes(singleFinTubeCoil);

                hx = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(singleFinTubeCoil, totalCapacityMultiplier);
            }
            else
            {
                var singleMicrochannelCoil = GetHeatExchangerMicrochannelDetailedModelByModel(fs, dao, model);

                CalculateCoilVolumes(singleMicrochannelCoil);

                hx = new MicrochannelDetailedModel(singleMicrochannelCoil);
            }

            hx.Name = name;
            return hx;
        }

        /// <summary>
        /// Rewrites the application type in place because the Edt factory accepts only ID or OD: E
        /// becomes ID, and any other value that passes the "E;C" substring test becomes OD.
        /// </summary>
        private static void UpdateHeatExchangerFinTubeCoil(HeatExchangerFinTubeCoil coil)
        {
            if (!"E;C".Contains(coil.HeatExchangerApplicationType))
                throw new NotImplementedException(coil.HeatExchangerApplicationType);

            if ("E" == coil.HeatExchangerApplicationType)
                coil.HeatExchangerApplicationType = "ID";
            else
                coil.HeatExchangerApplicationType = "OD";

            // Assume a circuit pattern to get diameter for vFlow/pressure drop calculation if no diameter is provided in the DB
            coil.CircuitPattern = FinAndTubeCircuitPattern.Unknown;
        }

        /// <summary>
        /// Requires an air-source heat pump and an application type that passes the "ID;OD"
        /// substring test, else it throws NotImplementedException. The coil role follows from
        /// position and mode: ID in HeatingMode gives Evaporator and OD in HeatingMode gives
        /// Condenser, and any mode other than HeatingMode swaps both.
        /// </summary>
        internal static FinAndTubeRefrigerantHeatExchanger_Edt CreateFinAndTubeRefrigerantHeatExchanger_Edt(FeatureString fs, HeatExchangerFinTubeCoil coil, UnitOperationMode mode)
        {
            if (fs.UnitOptions.Has_AirSourceHeatPump == false)
                throw new NotImplementedException();

            if (!"ID;OD".Contains(coil.HeatExchangerApplicationType))
                throw new NotImplementedException(coil.HeatExchangerApplicationType);

            CoilType type;
            if (coil.HeatExchangerApplicationType == "ID")
            {
                if (mode == UnitOperationMode.HeatingMode)
                    type = CoilType.Evaporator;
                else
                    type = CoilType.Condenser;
            }
            else
            {
                if (mode == UnitOperationMode.HeatingMode)
                    type = CoilType.Condenser;
                else
                    type = CoilType.Evaporator;
            }

            // determine coil type for Edt
            FinAndTubeRefrigerantHeatExchanger_Edt hx = new FinAndTubeRefrigerantHeatExchanger_Edt(coil, type);

            return hx;

        }

        /// <summary>
        /// Builds the reheat coil from the single microchannel record for the reheat model. It
        /// checks for none or several rows with the reheat-specific code and messages, computes
        /// volumes first, and copies the model's MaxReheatCapacityFactor onto the resulting
        /// MagicReheatHeatExchanger.
        /// </summary>
        internal static IHeatExchangerDxReheat CreateReheatHeatExchanger(FeatureString fs, PerformanceDAO dao, ModelReheat model)
        {
            var multiple = dao.GetHeatExchangerMicrochannelDetailedModelByModel(model.HeatExchangerModel);
            ExceptionService.CheckDataIsSingle(multiple, "No reheat coil data available to create a reheat package.", "Too many reheat records available for creating a reheat package.", fs, PlatformExceptionCode.ReheatCoilNotFoundInDatabase);

            var singleCoil = multiple.Single();
            CalculateCoilVolumes(singleCoil);
            var reheatCoil = new MagicReheatHeatExchanger(singleCoil)
            {
                MaxReheatCapacityFactor = model.MaxReheatCapacityFactor
            };

            return reheatCoil;
        }

        /// <summary>
        /// Searches the water-side tables in a fixed order and returns the first match: brazed
        /// plate detailed, coaxial, brazed plate E4 curve fit, flooded barrel, then chiller barrel.
        /// A name present in two tables therefore resolves to the earlier one. The three detailed
        /// lookups use SingleOrDefault, which throws when more than one row matches, while the two
        /// curve-fit tables take the first of any number of rows. No volumes are computed on this
        /// path.
        /// </summary>
        internal static IHeatExchangerWaterToRefrigerant CreateRefrigerantToWaterHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
        {
            HeatExchangerBrazedPlatesDetailedModel bp = dao.GetHeatExchangerBrazedPlatesDetailedModelByModel(model).SingleOrDefault();
            if (bp != null)
                return new BrazedPlateDetailedModel(bp);
            List<HeatExchangerCoaxial> cs = dao.GetHeatExchangerCoaxialByModel(model);
            if (cs.Count > 0)
                return new CoaxialHeatExchangerCurveFit(cs.First());
            List<HeatExchangerBrazedPlateE4CurveFit> css = dao.GetHeatExchangerBrazedPlateE4CurveFitByModel(model);
            if (css.Count > 0)
                return new BrazedPlateE4CurveFit(css.First());

            // Not in brazed plate table, check shell & tube tables
            HeatExchangerFloodedBarrelDetailedModel hxFloodedBarrel = dao.GetHeatExchangerFloodedBarrelDetailedModelByModel(model).SingleOrDefault();
            if (hxFloodedBarrel != null)
                return new FloodedBarrelDetailedModel(hxFloodedBarrel);

            // Not in flooded barrel, check chiller barrel tables
            HeatExchangerChillerBarrelDetailedModel hxChillerBarrelDetailed = dao.GetHeatExchangerChillerBarrelDetailedModelByModel(model).SingleOrDefault();
            if (hxChillerBarrelDetailed != null)
                return new ChillerBarrelDetailedModel(hxChillerBarrelDetailed);

            // Reached only when all five tables returned nothing for the name.
            throw new PlatformException(fs, $"Could not find the definition of {model} (R2W) in a heat exchanger table.");
        }

        /// <summary>
        /// Requires a single fin-tube row but, unlike the steam path below, does not run
        /// CalculateCoilVolumes, so the record's volume fields stay as loaded.
        /// </summary>
        internal static IHeatExchangerAirToWater CreateAirToWaterHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
        {
            var heatExchangers = dao.GetHeatExchangerFinTubeCoilByModel(model);
            ExceptionService.CheckDataIsSingle(heatExchangers, $"Could not find any definitions for '{model}' air to water heat exchanger", $"Found too many definitions for '{model}' air to water heat exchanger", fs, PlatformExceptionCode.HeatExchangerCoilNotFoundInDatabase);
            return new FinAndTubeWaterHeatExchanger_Heatflow1(heatExchangers.Single());
        }

        /// <summary>
        /// Same Heatflow1 model as the air-to-water path, but the shared lookup also fills in the
        /// coil volumes.
        /// </summary>
        internal static IHeatExchangerAirToSteam CreateAirToSteamHeatExchanger(FeatureString fs, PerformanceDAO dao, string model)
        {
            HeatExchangerFinTubeCoil singleCoil = GetHeatExchangerFinTubeCoilByModel(fs, dao, model);
            return new FinAndTubeWaterHeatExchanger_Heatflow1(singleCoil);
        }

        #endregion

        #region HeatWheel

        /// <summary>
        /// Loads the heat wheel selected by the feature string and picks its engine from
        /// CalculationEngineType. The name is compared after ToUpper, so case does not matter, and
        /// names other than AIRX and EVRONIX throw a PlatformException naming the engine and the
        /// wheel Id.
        /// </summary>
        internal static IHeatExchangerAirToAir CreateAirToAirHeatExchanger(FeatureString fs, PerformanceDAO dao)
        {
            var heatWheel = dao.GetHeatWheel(fs);

            // Total recovery is the default; only an explicit true for the sensible option
            // switches to Sensible.
            EnergyRecoveryType recoveryType = EnergyRecoveryType.Total;

            if (fs.UnitOptions.Has_EnergyRecoverySensibleHeatTransfer == true)
            {
                recoveryType = EnergyRecoveryType.Sensible;
            }

            switch (heatWheel.CalculationEngineType.ToUpper())
            {
                case "AIRX":
                    return new EnergyRecoveryAirX(heatWheel, recoveryType, fs);
                case "EVRONIX":
                    return new EnergyRecoveryEvroNix(heatWheel, recoveryType, fs);
                default:
                    throw new PlatformException(fs, $"Could not find the requested heat wheel calculation engine {heatWheel.CalculationEngineType} for heat wheel {heatWheel.Id}.");
            }
        }

        #endregion

        #region Shared Methods

        /// <summary>
        /// Returns |in1 − out1| divided by the larger of |in1 − in2| and |out1 − out2|: the first
        /// stream's change relative to the wider of the two inter-stream gaps at either end.
        /// Example: in1 95, out1 75, in2 55, out2 70 gives gaps 40 and 5, so 20 / 40 = 0.5. When
        /// both gaps are zero the double division gives NaN or infinity instead of throwing.
        /// </summary>
        internal static double Effectiveness(double Airstream1In, double Airstream1Out, double Airstream2In, double Airstream2Out)
        {
            // effectiveness must always be calculated with values scaled to positive changes in state point properties

            double Airstream1Delta = Math.Abs(Airstream1In - Airstream2In);
            double Airstream2Delta = Math.Abs(Airstream1Out - Airstream2Out);
            double maxDelta = Math.Max(Airstream1Delta, Airstream2Delta);

            return Math.Abs((Airstream1In - Airstream1Out) / maxDelta);
        }

        #endregion

        /// <summary>
        /// Only the face pitch from the lookup is used to turn fin height into a tube count; the
        /// other out values are discarded, and an unknown code throws from the lookup.
        /// </summary>
        internal static int FinHeightToTubesHigh(string coilPatternCode, double finHeight_in)
        {
            double tubeOD_in;
            double rowPitch_in;
            FinAndTubeCoilFinPatternFactor coilPatternFactor;
            double facePitch_in;
            GetCoilTubeSpacingValues(coilPatternCode, out tubeOD_in, out rowPitch_in, out coilPatternFactor, out facePitch_in);

            return CalculateTubesHigh(finHeight_in, facePitch_in);
        }

        /// <summary>
        /// Math.Round with zero digits uses banker's rounding, so an exact half goes to the even
        /// neighbour. For example, 30 in at 1.5 in pitch gives 20; 42 in at 1.25 gives 33.6, which
        /// rounds to 34; and a ratio of 22.5 rounds to 22.
        /// </summary>
        internal static int CalculateTubesHigh(double finHeight_in, double facePitch_in)
        {
            return (int)Math.Round(finHeight_in / facePitch_in, 0);
        }

        /// <summary>
        /// Maps a coil pattern code to tube outer diameter, row pitch, fin pattern factor and face
        /// pitch, all in inches. The defaults give every out parameter a value before the switch,
        /// which C# requires because case "1" sets no face pitch. That case leaves face pitch at
        /// NaN, so a hairpin volume derived from it is NaN. An unrecognised code throws
        /// NotImplementedException naming this method.
        /// </summary>
        internal static void GetCoilTubeSpacingValues(string coilPatternCode, out double tubeOD_in, out double rowPitch_in, out FinAndTubeCoilFinPatternFactor coilPatternFactor, out double facePitch_in)
        {
            tubeOD_in = double.NaN;
            rowPitch_in = double.NaN;
            coilPatternFactor = FinAndTubeCoilFinPatternFactor.Unknown;
            facePitch_in = double.NaN;
            switch (coilPatternCode)
            {
                case "6":
                    tubeOD_in = 0.331;
                    rowPitch_in = 0.625;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.Twelve;
                    facePitch_in = 1.0;
                    break;
                case "3":
                    tubeOD_in = 0.375;
                    rowPitch_in = 0.866;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.Twelve;
                    facePitch_in = 1.0;
                    break;
                case "P":
                    tubeOD_in = 0.520;
                    rowPitch_in = 1.0825;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.Unknown;
                    facePitch_in = 1.25;
                    break;
                case "5":
                    tubeOD_in = 0.645;
                    rowPitch_in = 1.299;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.ExposedFin;
                    facePitch_in = 1.5;
                    break;
                case "1":
                    tubeOD_in = 1.0;
                    rowPitch_in = 1.5;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.Sixteen;
                    break;
                case "7":
                    // A 7 mm outer diameter converted at 25.4 mm per inch, about 0.276 in.
                    tubeOD_in = 7.0 / 25.4;
                    rowPitch_in = 0.472;
                    coilPatternFactor = FinAndTubeCoilFinPatternFactor.Twelve;
                    facePitch_in = 0.827;
                    break;
                default:
                    throw new NotImplementedException("Tube size not found in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Turns a latent load into a condensed water rate. The heat of vaporization at the given
        /// temperature is the saturated vapour enthalpy (quality 1) minus the saturated liquid
        /// enthalpy (quality 0), and the capacity is divided by it. The result is in the capacity
        /// unit over the FluidPoint enthalpy unit.
        /// </summary>
        internal static double Condensate(double temperature_F, double capacity_btuHOUR)
        {
            FluidPoint vaporCondensate = new FluidPoint(FluidType.Water, FluidPointInputOption.Temperature_F__Quality, temperature_F, 1.0);
            FluidPoint liquidCondensate = new FluidPoint(FluidType.Water, FluidPointInputOption.Temperature_F__Quality, temperature_F, 0.0);
            liquidCondensate.UpdateConditions(FluidPointInputOption.Temperature_F__Quality, temperature_F, 0);

            double hfg = vaporCondensate.Enthalpy - liquidCondensate.Enthalpy;
            return capacity_btuHOUR / hfg;

        }

        /// <summary>
        /// Samples 300 evenly spaced points on the straight line from point1 toward point2 in dry
        /// bulb and humidity ratio, all at point1's altitude. It reports frost risk at the first
        /// sample whose relative humidity lies outside 0 to 100 while its dry bulb is at or below
        /// 32 °F. Sample i sits at fraction i/300, so the first sample is point1 itself and the
        /// last is at 299/300; point2 is not tested. From 20 °F to 70 °F, for example, sample 150
        /// has a dry bulb of 45 °F.
        /// </summary>
        internal static bool HasFrostPotential(AirStreamPoint point1, AirStreamPoint point2)
        {
            int n = 300;
            for (int i = 0; i < n; i++)
            {
                double ti = point1.DryBulb + (point2.DryBulb - point1.DryBulb) * i / n;
                double wi = point1.HumidityRatio + (point2.HumidityRatio - point1.HumidityRatio) * i / n;
                PsychrometricPoint psi = new PsychrometricPoint(PsychrometricInputOption.DryBulb_F__HumidityRatio, ti, wi, point1.Altitude);
                if (psi.RelativeHumidity < 0.0 || psi.RelativeHumidity > 100.0)
                {
                    if (ti <= 32.0)
                        return true;
                }
            }

            return false;
        }

        #region DXReheat

        /// <summary>
        /// 2√3·r² is the area of a regular hexagon whose apothem, the centre-to-side distance, is
        /// radius; r = 1 gives about 3.464.
        /// </summary>
        internal static double AreaHexagonRegular(double radius)
        {
            return 2 * Math.Sqrt(3) * Math.Pow(radius, 2);
        }

        internal static double AreaEllipse(double radiusA, double radiusB)
        {
            return Math.PI * radiusA * radiusB;
        }

        internal static double AreaCircle(double radius)
        {
            return AreaEllipse(radius, radius);
        }

        internal static double AreaRectangle(double width, double height)
        {
            return width * height;
        }

        internal static double VolumeCylinder(double radius, double length)
        {
            return AreaCircle(radius) * length;
        }

        internal static double VolumeRectangularCuboid(double width, double height, double length)
        {
            return AreaRectangle(width, height) * length;
        }

        /// <summary>
        /// π·r² times the centreline circumference 2π·R, which is the volume of a full ring; the
        /// fin-tube volume code halves it for one bend.
        /// </summary>
        internal static double VolumeTorus(double radiusMinor, double radiusMajor)
        {
            return Math.PI * Math.Pow(radiusMinor, 2) * 2 * Math.PI * radiusMajor;
        }

        /// <summary>
        /// Conductivity in W/(m·K) per material; a material without a case throws
        /// NotImplementedException.
        /// </summary>
        internal static double GetThermalConductivity_wMK(CoilMaterial material)
        {
            switch (material)
            {
                case CoilMaterial.Copper: return  391.1;
                case CoilMaterial.DeOxidizedCopper: return  380.0;
                case CoilMaterial.Aluminum1: return  237.0;
                case CoilMaterial.Aluminum2: return  222.1;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes VolumeInternal_in3 and the per-circuit volumes from pattern code, wall thickness,
        /// rows deep, fin length and fin height. Volumes are computed only when the pattern code is
        /// non-blank and both wall thickness and rows deep have values. Otherwise
        /// VolumeInternal_in3 becomes NaN and VolumesPerCircuit_in3 is left untouched, including
        /// entries from an earlier call.
        /// </summary>
        internal static void CalculateCoilVolumes(HeatExchangerFinTubeCoil coil)
        {
            // Adds nRows straight tubes at each of nTubes tube positions to the return bends. With
            // more than one row there are nRows − 2 bends per tube position; with a single row
            // there is one bend per two tubes. For example, 3 rows and 20 tubes give 60 straight
            // tubes and 20 bends, 2 rows give no bends, and 1 row of 20 tubes gives 10 bends.
            Func<int, int, double, double, double> CalculateTubesVolume = (nRows, nTubes, volumeTube_in3, volumeHairPin_in3) =>
            {
                double volumeSerpentine_in3;
                if (nRows > 1)
                    volumeSerpentine_in3 = volumeHairPin_in3 * (nRows - 2) * nTubes;
                else
                    volumeSerpentine_in3 = volumeHairPin_in3 * nTubes / 2;
                return volumeTube_in3 * nRows * nTubes + volumeSerpentine_in3;
            };

            double volumeInternal_in3 = double.NaN;
            if (!string.IsNullOrWhiteSpace(coil.CoilPatternCode))
            {
                if (coil.TubeWallThickness != null)
                {
                    if (coil.RowsDeep != null)
                    {
                        int nRows = (int)coil.RowsDeep.Value;

                        // get tube diameter, row pitch, fin pattern
                        double tubeOD_in;
                        double rowPitch_in;
                        FinAndTubeCoilFinPatternFactor coilPatternFactor;
                        double facePitch_in;
                        GetCoilTubeSpacingValues(coil.CoilPatternCode, out tubeOD_in, out rowPitch_in, out coilPatternFactor, out facePitch_in);
                        // Inner radius is half of the outer diameter less two walls; pattern "3"
                        // (0.375 in) with a 0.0125 in wall gives (0.375 − 0.025) / 2 = 0.175 in.
                        double tubeInnerRadius_in = (tubeOD_in - coil.TubeWallThickness.Value * 2) / 2;
                        double volumeTube_in3 = VolumeCylinder(tubeInnerRadius_in, coil.FinLength);

                        // Each bend is modelled as half a torus whose centreline radius is half
                        // the face pitch; pattern "5" gives 0.75 in.
                        double hairpinDiameter_in = facePitch_in / 2;
                        double volumeHairPin_in3 = VolumeTorus(tubeInnerRadius_in, hairpinDiameter_in) / 2;

                        // determine the number of tubes high
                        int nTubes = FinHeightToTubesHigh(coil.CoilPatternCode, coil.FinHeight);

                        // The coil total uses the full tube count from fin height; the per-circuit
                        // volumes below reuse the same lambda with each circuit's own tube count.
                        volumeInternal_in3 = CalculateTubesVolume(nRows, nTubes, volumeTube_in3, volumeHairPin_in3);

                        // determine per circuit volume
                        coil.VolumesPerCircuit_in3.Clear();

                        // Circuits 1 to 4 map to refrigeration systems A to D. A null or
                        // non-positive tube count leaves that system without an entry. nTubes is
                        // overwritten here, so the whole-coil count is no longer available below
                        // this point.
                        if (coil.Circuit1 != null)
                        {
                            nTubes = (int)coil.Circuit1.Value;
                            if (nTubes > 0)
                            {
                                double circuitVolume_in3 = CalculateTubesVolume(nRows, nTubes, volumeTube_in3, volumeHairPin_in3);
                                coil.VolumesPerCircuit_in3.Add(RefrigerationSystemID.A,
                                                               new RefrigerationCircuitVolume(RefrigerationSystemID.A, circuitVolume_in3));
                            }
                        }

                        if (coil.Circuit2 != null)
                        {
                            nTubes = (int)coil.Circuit2.Value;
                            if (nTubes > 0)
                            {
                                double circuitVolume_in3 = CalculateTubesVolume(nRows, nTubes, volumeTube_in3, volumeHairPin_in3);
                                coil.VolumesPerCircuit_in3.Add(RefrigerationSystemID.B,
                                                               new RefrigerationCircuitVolume(RefrigerationSystemID.B, circuitVolume_in3));
                            }
                        }

                        if (coil.Circuit3 != null)
                        {
                            nTubes = (int)coil.Circuit3.Value;
                            if (nTubes > 0)
                            {
                                double circuitVolume_in3 = CalculateTubesVolume(nRows, nTubes, volumeTube_in3, volumeHairPin_in3);
                                coil.VolumesPerCircuit_in3.Add(RefrigerationSystemID.C,
                                                               new RefrigerationCircuitVolume(RefrigerationSystemID.C, circuitVolume_in3));
                            }
                        }

                        if (coil.Circuit4 != null)
                        {
                            nTubes = (int)coil.Circuit4.Value;
                            if (nTubes > 0)
                            {
                                double circuitVolume_in3 = CalculateTubesVolume(nRows, nTubes, volumeTube_in3, volumeHairPin_in3);
                                coil.VolumesPerCircuit_in3.Add(RefrigerationSystemID.D,
                                                               new RefrigerationCircuitVolume(RefrigerationSystemID.D, circuitVolume_in3));
                            }
                        }
                    }
                }
            }
            coil.VolumeInternal_in3 = volumeInternal_in3;
        }

        internal static void CalculateCoilVolumes(HeatExchangerMicrochannelDetailedModel coil)
        {
            // Tube volume is the channel cross-section times tube length times channels per tube,
            // multiplied by the tube count of all four passes. The result overwrites
            // VolumeInternal_in3 and depends only on coil fields, so repeated calls give the same
            // value.
            int tube_total = coil.TubesPass1 + coil.TubesPass2 + coil.TubesPass3 + coil.TubesPass4;

            double volumeTube_in3 = HeatExchangerManager.VolumeRectangularCuboid(coil.ChannelWidth, coil.ChannelHeight, coil.TubeLength) * coil.ChannelsPerTube * tube_total;

            double volumeHairPin_in3 = 0.0;
            // volumeHairPin_in3 here holds two header cylinders, each with the header height as
            // length and radius (diameter − 6 mm) / 2. The term is added only when both header
            // values are present and otherwise stays 0. A 1.0 in header diameter gives a radius of
            // about 0.382 in.
            if (coil.HeaderDiameter != null && coil.HeaderHeight != null)
            {
                // 236... = 6mm in inches
                volumeHairPin_in3 = VolumeCylinder((coil.HeaderDiameter.Value - 0.23622047244094488) / 2, coil.HeaderHeight.Value) * 2;
            }

            coil.VolumeInternal_in3 = volumeTube_in3 + volumeHairPin_in3;
        }
        #endregion

    }
}
