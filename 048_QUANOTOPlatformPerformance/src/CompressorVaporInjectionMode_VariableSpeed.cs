/*
 * Models a variable-speed compressor with vapor injection. Instance overrides read the current
 * operating state from base-class properties and pass it to static curve fits, and each fit takes
 * its coefficients from one list in a CoefficientGroupInjection. Injection pressure feeds suction
 * mass flow. Suction mass flow feeds injection mass flow and outdoor capacity, and total flow
 * (suction plus injection) feeds indoor capacity. The static methods accept optional intermediate
 * values and compute any that are null, so they also work standalone; the instance overrides pass
 * the stored properties, which must therefore be current before dependent methods run.
 */
using System;
using System.Collections.Generic;


namespace QUANOTO.Platform.Performance
{
    internal class CompressorVaporInjectionMode_VariableSpeed : CompressorVaporInjectionMode
    {
        /// <summary>
        /// Fixed to true for this subclass, matching the speed terms that every correlation below
        /// takes.
        /// </summary>
        internal override bool IsVariableSpeed { get { return true; } }


        internal CompressorVaporInjectionMode_VariableSpeed(QUANOTO.Platform.Entity.CompressorInjection data, QUANOTO.Platform.Domain.Objects.PerformanceConfiguration config) : base(data, config)
        {
        }

        /// <summary>
        /// Evaluates the injection-pressure fit for the current suction pressure, discharge
        /// pressure and speed.
        /// </summary>
        internal override double CalculatePressureInjection_psia()
        {
            return CalculatePressureInjection_psia
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    speed_RPS: CompressorSpeed_RPS,
                    group: CoefficientSets
                );
        }
        /// <summary>
        /// Passes the PressureInjection_psia property rather than null, so the result follows
        /// whatever injection pressure that property currently holds instead of the correlation
        /// value.
        /// </summary>
        internal override double CalculateMassFlowSuction_lbmHOUR()
        {
            double pressureSuction = PressureSaturatedSuction_psia;
            double pressureDischarge = PressureSaturatedDischarge_psia;
            double speed = CompressorSpeed_RPS;
            double densitySuction = DensitySuction_lbmFT3;
            return CalculateMassFlowSuction_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSuction,
                    pressureSaturatedDischarge_psia: pressureDischarge,
                    speed_RPS: speed,
                    group: CoefficientSets,
                    densitySuction_lbmFT3: densitySuction,
                    pressureInjection_psia: PressureInjection_psia
                );
        }
        /// <summary>
        /// Supplies both the stored suction mass flow and the stored injection pressure, so the
        /// static method recomputes neither.
        /// </summary>
        internal override double CalculateMassFlowInjection_lbmHOUR()
        {
            return CalculateMassFlowInjection_lbmHOUR
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    speed_RPS: CompressorSpeed_RPS,
                    max_RPS: MaxCompressorSpeed_RPS,
                    group: CoefficientSets,
                    densitySuction_lbmFT3: DensitySuction_lbmFT3,
                    mdotSuction_lbmHOUR: MassFlowSuction_lbmHOUR,
                    pressureInjection_psia: PressureInjection_psia
                );
        }
        /// <summary>
        /// Passes no intermediate values, so suction flow, injection flow and injection pressure
        /// are all recomputed from the correlations; the stored PressureInjection_psia and
        /// MassFlowSuction_lbmHOUR properties are not used here.
        /// </summary>
        internal override double CalculateMassFlowTotal_lbmHOUR()
        {
            return CalculateMassFlowTotal_lbmHOUR
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    speed_RPS: CompressorSpeed_RPS,
                    max_RPS: MaxCompressorSpeed_RPS,
                    group: CoefficientSets,
                    densitySuction_lbmFT3: DensitySuction_lbmFT3
                );
        }

        /// <summary>
        /// Suction temperature comes from the entering refrigerant stream point cast to FluidPoint,
        /// and InjectionState selects the entropy offset used when the fitted discharge state
        /// cannot be built.
        /// </summary>
        internal override double CalculateDischargeTemperature_F()
        {
            return CalculateDischargeTemperature_F
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    compressorSpeed_RPS: CompressorSpeed_RPS,
                    group: CoefficientSets,
                    suctionTemperature_F: ((QUANOTO.Platform.Fluid.FluidPoint)Entering.RefrigerationStreamPointNew).Temperature_F,
                    pressureInjection_psia: PressureInjection_psia,
                    type: RefrigerantNew,
                    state: InjectionState
                );
        }
        /// <summary>
        /// Arguments are positional, in the order suction pressure, discharge pressure, speed,
        /// coefficients, injection pressure.
        /// </summary>
        internal override double CalculateInputPower_W()
        {
            return CalculateInputPower_W(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CompressorSpeed_RPS, CoefficientSets, PressureInjection_psia);
        }

        /// <summary>
        /// Passes MassFlow_lbmHOUR as the total refrigerant flow, so the total is not recomputed
        /// from the correlations.
        /// </summary>
        internal override double CalculateIndoorRefrigerantCapacity_btuHOUR()
        {
            return CalculateIndoorRefrigerantCapacity_btuHOUR
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    speed_RPS: CompressorSpeed_RPS,
                    max_RPS: MaxCompressorSpeed_RPS,
                    group: CoefficientSets,
                    temperatureSaturatedSuction_F: SaturatedSuctionTemp_F,
                    temperatureSaturatedDischarge_F: SaturatedDischargeTemp_F,
                    supply_SCFM: SupplyAir_SCFM,
                    mixedDryBulb_F: MixedAirDryBulb_F,
                    densitySuction_lbmFT3: DensitySuction_lbmFT3,
                    mdotTotal_lbmHOUR : MassFlow_lbmHOUR
                );
        }
        /// <summary>
        /// The outdoor capacity fit uses suction mass flow only, not the suction-plus-injection
        /// total that the indoor capacity uses.
        /// </summary>
        internal override double CalculateOutdoorRefrigerantCapacity_btuHOUR()
        {
            return CalculateOutdoorRefrigerantCapacity_btuHOUR
                (
                    pressureSaturatedSuction_psia: PressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: PressureSaturatedDischarge_psia,
                    speed_RPS: CompressorSpeed_RPS,
                    group: CoefficientSets,
                    ambientTemperatureDB_F: AmbientDryBulb_F,
                    ambientTemperatureWB_F: AmbientWetBulb_F,
                    condenser_ACFM: Condenser_CFM,
                    densitySuction_lbmFT3: DensitySuction_lbmFT3,
                    mdotSuction_lbmHOUR: MassFlowSuction_lbmHOUR
                );
        }







        #region Calculations
        /// <summary>
        /// Fit: c0 + c1·speed + c2·(Pd/Ps)^c3 + c4·Pmid^c5, which needs at least six coefficients.
        /// For example, Ps = 100 and Pd = 300 give a pressure ratio of 3 and a Pmid of 200 psia.
        /// </summary>
        internal static double CalculatePressureInjection_psia
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                CoefficientGroupInjection group
            )
        {
            List<double> coefficients = group.PressureInjection_psia;

            // Arithmetic mean of the saturated suction and discharge pressures; 100 and 300 psia
            // give 200.
            double saturatedIntermediate_psia = (pressureSaturatedSuction_psia + pressureSaturatedDischarge_psia) / 2;
            return
                coefficients[0] +
                (coefficients[1] * speed_RPS) +
                (coefficients[2] * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, coefficients[3])) +
                (coefficients[4] * Math.Pow(saturatedIntermediate_psia, coefficients[5]));
        }

        /// <summary>
        /// Sums a constant, a speed term and two pressure-ratio terms, then multiplies by suction
        /// density to turn the sum into a mass flow; indexes coefficients 0 through 4.
        /// </summary>
        internal static double CalculateMassFlowSuction_lbmHOUR
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                CoefficientGroupInjection group,
                double densitySuction_lbmFT3,
                double? pressureInjection_psia = default
            )
        {
            List<double> coefficients = group.MassFlowSuction_lbmHOUR;

            // When no injection pressure is supplied, it is derived from the same inputs through
            // the injection-pressure fit.
            pressureInjection_psia ??= CalculatePressureInjection_psia
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia, 
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia, 
                    speed_RPS: speed_RPS, 
                    group: group
                );

            double constantTerm = coefficients[0];
            double speedTerm = coefficients[1] * speed_RPS;
            double pressureRatioTerm = coefficients[2] * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, coefficients[3]);
            // This term reuses coefficients[3] as its exponent, the same exponent as the discharge
            // ratio term; coefficients[4] is only a multiplier.
            double injectionRatioTerm = coefficients[4] * Math.Pow(pressureInjection_psia.Value / pressureSaturatedSuction_psia, coefficients[3]);

            return ((constantTerm + speedTerm + pressureRatioTerm + injectionRatioTerm) * densitySuction_lbmFT3);
        }
        /// <summary>
        /// Returns injection flow as a multiple of suction flow: (c0 + c1·Pinj/Ps + c2·speed/max) ×
        /// suction flow.
        /// </summary>
        internal static double CalculateMassFlowInjection_lbmHOUR
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                // Speed at which the compressor has been calibrated
                double max_RPS,
                CoefficientGroupInjection group,

                // These are useful if you already have these constants established
                double densitySuction_lbmFT3,
                double? mdotSuction_lbmHOUR = default,
                double? pressureInjection_psia = default
            )
        {
            // When suction flow is computed here, no injection pressure is passed, so that suction
            // flow uses the correlation injection pressure even if a different
            // pressureInjection_psia was supplied.
            mdotSuction_lbmHOUR ??= CalculateMassFlowSuction_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    group: group,
                    densitySuction_lbmFT3: densitySuction_lbmFT3
                );

            pressureInjection_psia ??= CalculatePressureInjection_psia
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    group: group
                );

            var coefficients = group.MassFlowInjection_lbmHOUR;
            double constantTerm = coefficients[0];
            double injectionRatioTerm = coefficients[1] * (pressureInjection_psia.Value / pressureSaturatedSuction_psia);
            // Speed enters as a fraction of the calibration speed; 50 RPS against a max_RPS of 100
            // gives 0.5 before scaling by c2.
            double speedRatioTerm = coefficients[2] * (speed_RPS / max_RPS);

            // The bracketed sum is a dimensionless multiplier on the suction flow; for example,
            // 0.2 with 1000 lbm/h of suction flow gives 200 lbm/h of injection flow.
            return ((constantTerm + injectionRatioTerm + speedRatioTerm) * mdotSuction_lbmHOUR.Value);
        }
        /// <summary>
        /// Sums suction and injection flow. Neither call receives the other's result, so the
        /// suction fit is evaluated twice and the injection-pressure fit three times per call.
        /// </summary>
        internal static double CalculateMassFlowTotal_lbmHOUR
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                double max_RPS,
                CoefficientGroupInjection group,
                double densitySuction_lbmFT3
            )
        {
            double massFlowSuction_lbmHOUR = CalculateMassFlowSuction_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    group: group,
                    densitySuction_lbmFT3: densitySuction_lbmFT3
                );
            double massFlowInjection_lbmHOUR = CalculateMassFlowInjection_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    max_RPS: max_RPS,
                    group: group,
                    densitySuction_lbmFT3: densitySuction_lbmFT3
                );

            return massFlowSuction_lbmHOUR + massFlowInjection_lbmHOUR;
        }

        /// <summary>
        /// Fit: c0 + c1·speed + c2·(Pd/Ps)^c3 + c4·(Pinj/Ps)^c3 + c5·Pmid^c3. The single exponent
        /// c3 is shared by all three power terms, and six coefficients are needed.
        /// </summary>
        internal static double CalculateInputPower_W
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                CoefficientGroupInjection group,

                // This is useful if you already have this constant established
                double? pressureInjection_psia = default
            )
        {
            var coefficientList = group.Power_W;
            double saturatedIntermediate_psia = (pressureSaturatedSuction_psia + pressureSaturatedDischarge_psia) / 2;

            // A supplied injection pressure is used as is; otherwise it comes from the
            // injection-pressure fit.
            pressureInjection_psia ??= CalculatePressureInjection_psia
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia, 
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia, 
                    speed_RPS: speed_RPS, 
                    group: group
                );

            double constantTerm = coefficientList[0];
            double speedTerm = coefficientList[1] * speed_RPS;
            double pressureRatioTerm = coefficientList[2] * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, coefficientList[3]);
            double injectionRatioTerm = coefficientList[4] * Math.Pow(pressureInjection_psia.Value / pressureSaturatedSuction_psia, coefficientList[3]);
            double intermediateTerm = coefficientList[5] * Math.Pow(saturatedIntermediate_psia, coefficientList[3]);

            return constantTerm + speedTerm + pressureRatioTerm + injectionRatioTerm + intermediateTerm;
        }

        /// <summary>
        /// pressureInjection_psia has no default and is read through .Value, so callers must pass a
        /// non-null value.
        /// </summary>
        internal static double CalculateDischargeTemperature_F
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double compressorSpeed_RPS,
                CoefficientGroupInjection group,
                double suctionTemperature_F,
                double? pressureInjection_psia,
                QUANOTO.Platform.Fluid.FluidType type,
                QUANOTO.Platform.Domain.CompressorInjectionState state
            )
        {
            List<double> temperatureDischargeConstants_F = group.TemperatureDischarge_F;

            // The fit scales absolute suction temperature, so the calculation works in Rankine and
            // converts back to Fahrenheit afterwards.
            double suctionTemperature_R = UnitConversions.Convert_FtoR(suctionTemperature_F);
            double c0 = temperatureDischargeConstants_F[0];
            double c1 = temperatureDischargeConstants_F[1];
            double c2 = temperatureDischargeConstants_F[2];
            double c3 = temperatureDischargeConstants_F[3];
            double c4 = temperatureDischargeConstants_F[4];
            // Despite the variable name, this is the discharge-to-suction pressure ratio raised to
            // c2; the injection ratio on the next line uses the same exponent.
            double dischargeInjectionPressureRatio = Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, c2);
            double injectionPressureRatio = Math.Pow(pressureInjection_psia.Value / pressureSaturatedSuction_psia, c2);
            double sumPowerRatios = (c1 * dischargeInjectionPressureRatio) + (c3 * injectionPressureRatio);

            // T_dis(R) = c0 + T_suc(R)·(c1·(Pd/Ps)^c2 + c3·(Pinj/Ps)^c2) + c4·speed.
            double dischargeTemperature_R = c0 + (suctionTemperature_R * sumPowerRatios) + (c4 * compressorSpeed_RPS);
            double dischargeTemperature_F = UnitConversions.Convert_RtoF(dischargeTemperature_R);

            // The suction state, built from pressure and temperature, is the entropy reference
            // that the discharge result is checked against.
            var fluidPointSuction = new QUANOTO.Platform.Fluid.FluidPoint(type, Fluid.FluidStateInputs.PT, pressureSaturatedSuction_psia, suctionTemperature_F);
            QUANOTO.Platform.Fluid.FluidPoint fluidPointDischarge;
            // Tries to build the discharge state from discharge pressure and the fitted
            // temperature; if the fluid library throws, the state is rebuilt from pressure and an
            // entropy just below suction entropy.
            try
            {
                fluidPointDischarge = new QUANOTO.Platform.Fluid.FluidPoint(type, Fluid.FluidStateInputs.PT, pressureSaturatedDischarge_psia, dischargeTemperature_F);
            }
            catch
            {
                // The discharge entropy is set 0.006 below suction entropy in Cooling state and
                // 0.002 below in every other state.
                double entropyDelta = state == Domain.CompressorInjectionState.Cooling ? -0.006 : -0.002;

                fluidPointDischarge = new QUANOTO.Platform.Fluid.FluidPoint
                    (
                        type,
                        QUANOTO.Platform.Fluid.FluidStateInputs.Entropy_pressure,
                        pressureSaturatedDischarge_psia,
                        fluidPointSuction.Entropy_btuLBMR + entropyDelta
                    );
            }

            // The discharge entropy is then held within suction entropy −0.01 to +0.3; for
            // example, suction 0.42 and discharge 0.40 give a difference of −0.02, which is raised
            // to 0.41.
            var entropyDifference = fluidPointDischarge.Entropy_btuLBMR - fluidPointSuction.Entropy_btuLBMR;
            // NaN means no bound applies, and the check further down skips any rebuild in that
            // case.
            var entropyDischargeVerified = double.NaN;
            if (entropyDifference < 0)
            {
                // Limit how far the discharge entropy may fall below the suction entropy
                entropyDischargeVerified = Math.Max(fluidPointDischarge.Entropy_btuLBMR, fluidPointSuction.Entropy_btuLBMR - 0.01);
            }
            else if (entropyDifference > 0)
            {
                // Limit how far the discharge entropy may rise above the suction entropy
                entropyDischargeVerified = Math.Min(fluidPointDischarge.Entropy_btuLBMR, fluidPointSuction.Entropy_btuLBMR + 0.3);
            }
            else if (Mathematics.IsClose(0, entropyDifference, 1e-09, 0.001))
            {                
                // Both entropies already match, so the discharge point is kept as it is
                entropyDischargeVerified = fluidPointDischarge.Entropy_btuLBMR;
                // Only this branch takes the temperature back from the fluid point; the other
                // branches change it only when the entropy bound moves the point.
                dischargeTemperature_F = fluidPointDischarge.Temperature_F;
            }

            // The discharge state is rebuilt only when the bounded entropy differs from the
            // current one, and the returned temperature then comes from that rebuilt point.
            if (!double.IsNaN(entropyDischargeVerified) && !Mathematics.IsClose(entropyDischargeVerified, fluidPointDischarge.Entropy_btuLBMR, 1e-09, 0.001))
            {
                fluidPointDischarge = new QUANOTO.Platform.Fluid.FluidPoint 
                    (
                        type, 
                        QUANOTO.Platform.Fluid.FluidStateInputs.Entropy_pressure, 
                        pressureSaturatedDischarge_psia, 
                        entropyDischargeVerified
                    );
                dischargeTemperature_F = fluidPointDischarge.Temperature_F;
            }

            return dischargeTemperature_F;
        }

        /// <summary>
        /// Fit: c0 + c1·total flow + c2·Tsat,suc + c3·Tsat,dis + c4·SCFM^c5 + c6·mixedDB^c5, with
        /// c5 shared by the airflow and dry-bulb power terms; seven coefficients are needed.
        /// </summary>
        internal static double CalculateIndoorRefrigerantCapacity_btuHOUR
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                double max_RPS,
                CoefficientGroupInjection group,
                double temperatureSaturatedSuction_F,
                double temperatureSaturatedDischarge_F,
                double supply_SCFM,
                double mixedDryBulb_F,
                double densitySuction_lbmFT3,

                // This is useful if you already have this constant established
                double? mdotTotal_lbmHOUR = default
            )
        {
            List<double> capacityConstants_btuHOUR = group.CapacityIndoor_btuHOUR;

            double indoorRefrigerantCapacity_btuHr = 0;

            // A null total flow is replaced by the computed suction-plus-injection total.
            mdotTotal_lbmHOUR ??= CalculateMassFlowTotal_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    max_RPS: max_RPS,
                    group: group,
                    densitySuction_lbmFT3: densitySuction_lbmFT3
                );

            indoorRefrigerantCapacity_btuHr =
                 capacityConstants_btuHOUR[0] +
                (capacityConstants_btuHOUR[1] * mdotTotal_lbmHOUR.Value) +
                (capacityConstants_btuHOUR[2] * temperatureSaturatedSuction_F) +
                (capacityConstants_btuHOUR[3] * temperatureSaturatedDischarge_F) +
                (capacityConstants_btuHOUR[4] * Math.Pow(supply_SCFM, capacityConstants_btuHOUR[5])) +
                (capacityConstants_btuHOUR[6] * Math.Pow(mixedDryBulb_F, capacityConstants_btuHOUR[5]));


            return indoorRefrigerantCapacity_btuHr;
        }
        /// <summary>
        /// Fit: c0 + c1·suction flow + c2·ambient DB + c3·ambient WB + c4·condenser ACFM^c5; six
        /// coefficients are needed.
        /// </summary>
        internal static double CalculateOutdoorRefrigerantCapacity_btuHOUR
            (
                double pressureSaturatedSuction_psia,
                double pressureSaturatedDischarge_psia,
                double speed_RPS,
                CoefficientGroupInjection group,
                double ambientTemperatureDB_F,
                double ambientTemperatureWB_F,
                double condenser_ACFM,
                double densitySuction_lbmFT3,

                // This is useful if you already have this constant established
                double? mdotSuction_lbmHOUR = default
            )
        {
            List<double> capacityConstants_btuHOUR = group.CapacityOutdoor_btuHOUR;

            double outdoorRefrigerantCapacity_btuHr = 0;
            // A null suction flow is computed from the suction fit, which uses the correlation
            // injection pressure.
            mdotSuction_lbmHOUR ??= CalculateMassFlowSuction_lbmHOUR
                (
                    pressureSaturatedSuction_psia: pressureSaturatedSuction_psia,
                    pressureSaturatedDischarge_psia: pressureSaturatedDischarge_psia,
                    speed_RPS: speed_RPS,
                    group: group,
                    densitySuction_lbmFT3: densitySuction_lbmFT3
                );

            outdoorRefrigerantCapacity_btuHr =
                capacityConstants_btuHOUR[0] +
                (capacityConstants_btuHOUR[1] * mdotSuction_lbmHOUR.Value) +
                (capacityConstants_btuHOUR[2] * ambientTemperatureDB_F) +
                (capacityConstants_btuHOUR[3] * ambientTemperatureWB_F) +
                (capacityConstants_btuHOUR[4] * Math.Pow(condenser_ACFM, capacityConstants_btuHOUR[5]));

            return outdoorRefrigerantCapacity_btuHr;
        }
        #endregion
    }
}
