/*
 * Models a reheat section of one or more refrigerant-to-air coils placed in a single air stream.
 * Coils are registered through the public Add, which sums face area and refrigerant volume per
 * system. A caller then sets MaximumCapacity_btuHOUR, TargetLeavingAirDryBulb_F and
 * AirStreamEntering before calling CalculatePerformance. When heating is called for, sensible heat
 * is added at constant moisture, limited by the scaled maximum capacity; otherwise air passes
 * through unheated, and both paths subtract an air-side pressure drop computed from the first
 * coil. The static EstimateReheatPerformance overloads feed the maximum capacity from the heat of
 * rejection of compressors on the reheat's systems.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// A single-air-stream component whose capacity is sensible only, with performance state held
    /// in the properties below and refreshed by each CalculatePerformance call.
    /// </summary>
    internal sealed class DxReheat : ComponentOneAirStream
    {
        internal readonly PerformanceConfiguration Configuration;
        internal readonly List<IHeatExchangerAirToRefrigerant> Coils;
        internal readonly List<RefrigerationSystemId> SystemIds;
        internal readonly string Model;
        internal readonly int Quantity;
        /// <summary>
        /// Integer division of Quantity by the system count, so 4 coils over 3 systems gives 1; an
        /// empty system list throws DivideByZeroException.
        /// </summary>
        internal readonly int QuantityPerSystem;
        /// <summary>
        /// Scales MaximumCapacity_btuHOUR to give the capacity ceiling used when the coil is on.
        /// </summary>
        internal readonly double MaximumCapacityFactor;
        /// <summary>
        /// Must be set before CalculatePerformance; heating happens only when the entering dry bulb
        /// is below this value.
        /// </summary>
        internal double TargetLeavingAirDryBulb_F;
        /// <summary>
        /// Set by EstimateReheatPerformance to the summed compressor heat of rejection, or to zero
        /// outside reheat mode.
        /// </summary>
        internal double MaximumCapacity_btuHOUR;
        internal readonly double FaceAreaAirTunnel_ft2;
        /// <summary>
        /// When true, the minimum free-flow pressure drop and velocity replace the empirical drop
        /// and the tunnel-based velocity.
        /// </summary>
        internal bool UseActualCoilInformationForPressureDrop;

        /// <summary>
        /// When true, capacity is reduced to what the target needs; when false, the full capped
        /// capacity is applied and the leaving air can overshoot the target.
        /// </summary>
        internal bool IsModulating
        {
            get;
            init;
        }

        /// <summary>
        /// Equals the sensible capacity because the leaving air keeps the entering moisture
        /// content; the latent property is never assigned here.
        /// </summary>
        internal double CapacityTotal_btuHOUR
        {
            get { return CapacitySensible_btuHOUR; }
        }

        internal double CapacitySensible_btuHOUR
        {
            get;
            private set;
        }

        internal double CapacityLatent_btuHOUR
        {
            get;
            private set;
        }

        internal double FaceArea_ft2
        {
            get;
            private set;
        }

        internal double FaceVelocity_ftMIN
        {
            get;
            private set;
        }

        internal double FaceAreaCoil_ft2
        {
            get;
            private set;
        }

        internal double FaceAreaMinimumFreeFlow_ft2
        {
            get;
            private set;
        }

        internal double FaceVelocityActual_ftMIN
        {
            get;
            private set;
        }

        internal double FaceVelocityMinimumFreeFlow_ftMIN
        {
            get;
            private set;
        }

        internal double PressureDropAirSideMinimumFreeFlow_inwg
        {
            get;
            private set;
        }

        /// <summary>
        /// Keyed by refrigeration system, filled as coils are added; several coils on one system
        /// share one entry.
        /// </summary>
        internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3
        {
            get;
            private set;
        } = [];

        internal DxReheat(PerformanceConfiguration config, ModelReheat data)
        {
            Configuration = config;
            Coils = new List<IHeatExchangerAirToRefrigerant>(data.Quantity);
            Model = data.Model;
            Quantity = data.Quantity;
            // Rounds down when coils do not divide evenly among systems.
            QuantityPerSystem = Quantity / data.SystemIds.Count;
            SystemIds = [.. data.SystemIds];
            MaximumCapacityFactor = data.MaxReheatCapacityFactor;
            // The section is declared active only in DehumidifyWithReheat mode.
            ActiveModesOfOperation = UnitOperationMode.DehumidifyWithReheat;
            double airflowArea_in2 = data.AirTunnelWidth_in * data.AirTunnelHeight_in;
            FaceAreaAirTunnel_ft2 = airflowArea_in2 * PerformanceHelper.Ft2_per_In2;
            // Grows as coils are added, then is overwritten by
            // CalculateAirSidePressureDropAndVelocity with Quantity times the first coil's area.
            FaceArea_ft2 = 0.0;
        }

        /// <summary>
        /// Fin-tube data is checked first, so data flagged as both builds a fin-tube coil; data
        /// with neither flag throws.
        /// </summary>
        internal IHeatExchangerAirToRefrigerant Add(HeatExchangerData data, string name, RefrigerationSystemId id)
        {
            IHeatExchangerAirToRefrigerant coil;
            if (data.HasFinTube)
            {
                coil = Add(data.FinTube!, name);
            }
            else if (data.HasMicrochannel)
            {
                coil = Add(data.Microchannel!, name);
            }
            else
            {
                throw new NotImplementedException($"Received unhandled/invalid coil data.");
            }

            FaceArea_ft2 += coil.FaceAreaCoil_ft2;

            // Whatever system the coil is assigned to, its own circuit-A volume is read and
            // credited to the given id.
            double volume_in3 = coil.VolumesPerCircuit_in3[RefrigerationSystemId.A].Volume_in3;
            // Example: two coils of 100 in3 each added under the same id leave one entry of 200
            // in3.
            if (VolumesPerCircuit_in3.TryGetValue(id, out var volume))
            {
                volume.Volume_in3 += volume_in3;
            }
            else
            {
                VolumesPerCircuit_in3[id] = new RefrigerationCircuitVolume(id, volume_in3);
            }
            return coil;
        }

        private MicrochannelRefrigerantHeatExchanger Add(HeatExchangerMicrochannelDefinition data, string name)
        {
            // Built as an interior coil with fresh, empty air points that the coil's own
            // calculations can fill.
            MicrochannelRefrigerantHeatExchanger coil = new(data, CoilType.Interior, name)
            {
                AirStreamEntering = new AirStreamPoint(),
                AirStreamLeaving = new AirStreamPoint()
            };
            Coils.Add(coil);
            return coil;
        }

        private FinAndTubeRefrigerantHeatExchanger_Edt Add(HeatExchangerFinTubeCoil data, string name)
        {
            // The null-forgiving operator assumes Create returns a coil for this data and mode.
            FinAndTubeRefrigerantHeatExchanger_Edt coil = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data, UnitOperationMode.DehumidifyWithReheat, name)!;
            coil.AirStreamEntering = new AirStreamPoint();
            coil.AirStreamLeaving = new AirStreamPoint();
            Coils.Add(coil);
            return coil;
        }

        internal void CalculatePerformance(UnitOperationMode mode)
        {
            OperatingMode = mode;
            // Both conditions are needed: an inactive section, or air already at or above the
            // target, takes the no-heat path.
            if (IsComponentActive && AirStreamEntering.DryBulb_F < TargetLeavingAirDryBulb_F)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// Calculate performance of the reheat coil in DehumidifyWithReheat mode.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            //Calculate the leaving air conditions based on the target leaving air dry bulb
            PsychrometricPoint desiredLeavingPsychPoint = new AirStreamPoint(AirStreamEntering);
            // Same moisture and altitude as the entering air, with only the dry bulb raised to the
            // target.
            desiredLeavingPsychPoint.UpdateConditions(PsychrometricInputs.DryBulb_grainsLBM_Rh_alt, TargetLeavingAirDryBulb_F, AirStreamEntering.Grains_grainsLBM, AirStreamEntering.Altitude_ft);

            double massFlow_lbmHOUR = AirStreamEntering.MassFlow_lbmHOUR;
            // Enthalpy rise per pound of air; times mass flow it is the heat needed, e.g. 10,000
            // lbm/h × 2 btu/lbm = 20,000 btu/h.
            double chPerTotalCapacity = desiredLeavingPsychPoint.Enthalpy_btuLBM - AirStreamEntering.Enthalpy_btuLBM;
            double sensibleCapacity_btuHOUR = massFlow_lbmHOUR * chPerTotalCapacity;

            //Cap at max capacity
            double maxTotalCapacity = MaximumCapacity_btuHOUR * MaximumCapacityFactor;
            // Example: a 30,000 btu/h maximum with a 0.8 factor gives 24,000; a 20,000 btu/h need
            // yields 20,000 when modulating and 24,000 when not.
            if (IsModulating)
            {
                maxTotalCapacity = Math.Min(maxTotalCapacity, sensibleCapacity_btuHOUR);
            }
            CapacitySensible_btuHOUR = maxTotalCapacity;

            // Recomputes the per-pound rise from the chosen capacity; zero mass flow makes this
            // division infinite or undefined.
            chPerTotalCapacity = maxTotalCapacity / massFlow_lbmHOUR;

            double leavingEnthalpy_btuLBM = AirStreamEntering.Enthalpy_btuLBM + chPerTotalCapacity;
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            // Solving from grains and enthalpy keeps moisture fixed and lets the dry bulb follow
            // the added heat, so it matches the target only when capacity was not capped above or
            // below the need.
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.Grains_grainsLBM_Enthalpy_btuLBM, AirStreamEntering.Grains_grainsLBM, leavingEnthalpy_btuLBM, AirStreamEntering.Altitude_ft);

            CalculateAirSidePressureDropAndVelocity();
            // AirStreamLeaving must already be rebuilt here, otherwise the drop would be
            // subtracted from the previous call's point.
            AirStreamLeaving.RelativePressure_inwg -= PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Calculate performance of the reheat coil in Dehumidify mode.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // The leaving point copies the entering air, so the only change on this path is the
            // pressure drop.
            CapacitySensible_btuHOUR = 0.0;
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            CalculateAirSidePressureDropAndVelocity();
            AirStreamLeaving.RelativePressure_inwg -= PressureDropAirSide_inwg;
        }

        internal void CalculateAirSidePressureDropAndVelocity()
        {
            // The first coil stands in for all Quantity coils; with no coils added, First throws
            // InvalidOperationException.
            IHeatExchangerAirToRefrigerant coil = Coils.First();

            //Calculate air-side pressure drop based on face area and velocity
            FaceArea_ft2 = FaceAreaCoil_ft2 = Quantity * coil.FaceAreaCoil_ft2;
            // Velocity over the summed coil face area, in feet per minute when airflow is in cubic
            // feet per minute.
            FaceVelocity_ftMIN = AirStreamEntering.Airflow_ACFM / FaceArea_ft2;
            double correctionFactorLouver = 1.0;
            // Evaluates to 1.125.
            double correctionFactorCoils = ((14.0 - 12.0) * (1.0 / 16.0)) + 1.0;
            // Example: at 500 ft/min, 0.006 × 5^1.658 ≈ 0.0865, times 1.125 gives about 0.097
            // inwg.
            PressureDropAirSide_inwg = 0.006 * Math.Pow(FaceVelocity_ftMIN / 100.0, 1.658) * correctionFactorLouver * correctionFactorCoils;

            // Velocity over the full tunnel opening, replaced by the free-flow velocity when the
            // override flag is set.
            FaceVelocityActual_ftMIN = AirStreamEntering.Airflow_ACFM / FaceAreaAirTunnel_ft2;
            //The Dx FaceArea does not take into account any empty space on the sides of the coil like other unit sections. Using the actual face area will
            //result in a higher than actual face velocity, which would result in a higher than actual air-side pressure drop (which uses face area and velocity)
            //because of this, it seems that face velocity should be based on the minimum free flow area.
            if (coil is MicrochannelRefrigerantHeatExchanger mc)
            {
                MicrochannelCoilProperties coilProperties = mc.Properties;

                // Area the coils block per coil, times Quantity; e.g. a 20 ft2 tunnel with coils
                // of 8 ft2 face and 6 ft2 free flow, two coils, leaves 16 ft2 of free flow.
                double emptyArea = coilProperties.FaceArea_ft2 - coilProperties.MinimumFreeFlowArea_ft2;
                emptyArea *= Quantity;
                FaceAreaMinimumFreeFlow_ft2 = FaceAreaAirTunnel_ft2 - emptyArea;
                FaceVelocityMinimumFreeFlow_ftMIN = AirStreamEntering.Airflow_ACFM / FaceAreaMinimumFreeFlow_ft2;
                // Divides by 60 to convert per minute to per second for the correlation input.
                double speed_mDevSec = FaceVelocityMinimumFreeFlow_ftMIN / 60.0;
                PressureDropAirSideInput input = new(AirStreamEntering, null, speed_mDevSec);
                // Louvered-fin correlation from the microchannel coil's own correlation set.
                PressureDropAirSideOutput output = mc.Correlations.CalculatePressureDropLouveredFin_KimBullard(input);
                PressureDropAirSideMinimumFreeFlow_inwg = output.PressureDrop_inwg;
            }
            else if (coil is FinAndTubeRefrigerantHeatExchanger_Edt ftc)
            {
                FinAndTubeCoilProperties coilProperties = ftc.Properties;

                double emptyArea = coilProperties.FaceArea_ft2 - coilProperties.MinimumFreeFlowArea_ft2;
                emptyArea *= Quantity;
                FaceAreaMinimumFreeFlow_ft2 = FaceAreaAirTunnel_ft2 - emptyArea;
                FaceVelocityMinimumFreeFlow_ftMIN = AirStreamEntering.Airflow_ACFM / FaceAreaMinimumFreeFlow_ft2;
                double speed_mDevSec = FaceVelocityMinimumFreeFlow_ftMIN / 60.0;
                PressureDropAirSideInput input = new(AirStreamEntering, null, speed_mDevSec);
                // Wavy-fin correlation from the fin-tube coil's correlation set.
                PressureDropAirSideOutput output = ftc.Correlations.CalculatePressureDropWavyFin_WangHwangLin(input, false);
                PressureDropAirSideMinimumFreeFlow_inwg = output.PressureDrop_inwg;
            }
            else
            {
                //New coil type?
                throw new NotImplementedException($"Received unhandled/invalid coil type ({coil.GetType().FullName}).");
            }

            // Without the flag the free-flow results are still computed and reported but do not
            // affect the leaving air.
            if (UseActualCoilInformationForPressureDrop)
            {
                PressureDropAirSide_inwg = PressureDropAirSideMinimumFreeFlow_inwg;
                FaceVelocityActual_ftMIN = FaceVelocityMinimumFreeFlow_ftMIN;
            }
        }

        //Indication of heat of rejection for a specific system
        internal static double GetCompressorTotalHeatOfRejection(List<Compressor> compressors, HashSet<RefrigerationSystemId> ids)
            => compressors.Sum(c => ids.Contains(c.SystemId) ? c.HeatOfRejection_btuHOUR : 0.0);

        //This is used for webtool calculations
        internal static void EstimateReheatPerformance(DxPackageAc package, UnitOperationMode mode)
        {
            // Packages without a reheat section are left unchanged.
            if (package.Reheat == null)
            {
                return;
            }

            // In any other mode the maximum capacity is zeroed and the calculation is run as
            // Dehumidify, so the section cannot add heat.
            if (mode == UnitOperationMode.DehumidifyWithReheat)
            {
                List<Compressor> compressors = package.Compressors;
                // A set, so system ids listed more than once count a compressor only once.
                HashSet<RefrigerationSystemId> systems = [];
                foreach (RefrigerationSystemId systemId in package.Reheat.SystemIds)
                {
                    systems.Add(systemId);
                }
                // Only compressors whose system is in the set contribute their heat of rejection.
                double compressorHeatOfRejection_btuHOUR = GetCompressorTotalHeatOfRejection(compressors, systems);

                package.Reheat.MaximumCapacity_btuHOUR = compressorHeatOfRejection_btuHOUR;
                package.Reheat.AirStreamEntering = new AirStreamPoint(package.AirStreamLeavingIndoorHeatExchanger);
                package.Reheat.CalculatePerformance(mode);
            }
            else
            {
                package.Reheat.MaximumCapacity_btuHOUR = 0.0;
                package.Reheat.AirStreamEntering = new AirStreamPoint(package.AirStreamLeavingIndoorHeatExchanger);
                package.Reheat.CalculatePerformance(UnitOperationMode.Dehumidify);
            }
        }

        //This is used for webtool calculations
        internal static void EstimateReheatPerformance(DxPackageWc package, UnitOperationMode mode)
        {
            // Same sequence as the overload above, applied to a DxPackageWc.
            if (package.Reheat == null)
            {
                return;
            }

            if (mode == UnitOperationMode.DehumidifyWithReheat)
            {
                List<Compressor> compressors = package.Compressors;
                HashSet<RefrigerationSystemId> systems = [];
                foreach (RefrigerationSystemId systemId in package.Reheat.SystemIds)
                {
                    systems.Add(systemId);
                }
                // Sums only compressors on the reheat's own systems to set the capacity ceiling.
                double compressorHeatOfRejection_btuHOUR = GetCompressorTotalHeatOfRejection(compressors, systems);

                package.Reheat.MaximumCapacity_btuHOUR = compressorHeatOfRejection_btuHOUR;
                package.Reheat.AirStreamEntering = new AirStreamPoint(package.AirStreamLeavingIndoorHeatExchanger);
                package.Reheat.CalculatePerformance(mode);
            }
            else
            {
                package.Reheat.MaximumCapacity_btuHOUR = 0.0;
                package.Reheat.AirStreamEntering = new AirStreamPoint(package.AirStreamLeavingIndoorHeatExchanger);
                package.Reheat.CalculatePerformance(UnitOperationMode.Dehumidify);
            }
        }

        /// <summary>
        /// The coil model comes from the first coil, so at least one coil must have been added.
        /// </summary>
        internal DxReheatOutput ConvertToOutput()
        {
            DxReheatOutput output = new()
            {
                Model = Model,
                CoilModel = Coils.First().Model,
                CoilQuantity = Quantity,
                AirStreamEntering = new AirStreamOutput(AirStreamEntering),
                AirStreamLeaving = new AirStreamOutput(AirStreamLeaving),

                TargetLeavingAirDryBulb_F = TargetLeavingAirDryBulb_F,
                CapacityTotal_btuHOUR = CapacityTotal_btuHOUR,
                PressureDropAirSide_inwg = PressureDropAirSide_inwg,
                FaceArea_ft2 = FaceArea_ft2,
                AirTunnelArea_ft2 = FaceAreaAirTunnel_ft2,
                FaceVelocity_ftMIN = FaceVelocity_ftMIN,
                FaceVelocityActual_ftMIN = FaceVelocityActual_ftMIN,
                FaceVelocityMinimumFreeFlow_ftMIN = FaceVelocityMinimumFreeFlow_ftMIN,
                FaceAreaCoil_ft2 = FaceAreaCoil_ft2,
                FaceAreaMinimumFreeFlow_ft2 = FaceAreaMinimumFreeFlow_ft2,
                UseActualCoilInformationForPressureDrop = UseActualCoilInformationForPressureDrop,
                PressureDropAirSideMinimumFreeFlow_inwg = PressureDropAirSideMinimumFreeFlow_inwg
            };
            return output;
        }

        /// <summary>
        /// Prints the model and coil count, e.g. "R1 × 2".
        /// </summary>
        public override string ToString()
        {
            return $"{Model} × {Quantity}";
        }
    }
}
