/*
 * Sets up the refrigeration package for a mass-flow balance and checks whether it has balanced.
 * Each balance point is matched to its equipment by SystemID, and every pass goes compressors,
 * then condensers, then evaporators, then convergence. Compressors take their saturated
 * temperatures from the balance points. The mixed compressor discharge is split across condenser
 * circuits. The mixed condenser outlet, less any economizer capacity, is split across evaporator
 * circuits. The creation helpers build compressors and heat exchangers and tag their circuits with
 * a system ID, reusing an exchanger with a matching name only when its circuit is still untagged
 * (NormalID).
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Performance.HeatExchanger;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration {
	/// <summary>
	/// Class to handle creation of a Refrigeration Package, including Compressors, Condensers, Economizers, Evaporators, and Reheat Heat Exchangers.
	/// </summary>
	internal partial class RefrigerationHelperMassFlow {
		/// <summary>
		/// Copies each system's balance-point temperatures onto its compressors, adding line
		/// losses. For example, condensing 120 °F with a 2 °F discharge loss gives 122 °F
		/// discharge, and evaporating 45 °F with a 2 °F suction loss gives 43 °F suction. First()
		/// throws if no balance point has the compressor's SystemID.
		/// </summary>
		private static void UpdateCompressorConditions(IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach (CompressorBase comp in compressors) {
				RefrigerationCircuitIterationInformation designPoints = balancePoints.Where(s => s.SystemID == comp.RefrigerantEnteringConnection.SystemID).First();
				comp.SaturatedDischargeTemp = designPoints.SaturatedCondensingTemperature + designPoints.DischargeLineLossDegreesF;
				comp.SaturatedSuctionTemp = designPoints.SaturatedEvaporatingTemperature - designPoints.SuctionLineLossDegreesF;
				// A missing evaporator superheat falls back to 10.
				comp.Superheat = designPoints.SuperheatEvaporator.GetValueOrDefault(10);
			}
		}

		private static void UpdateCondenserConditions(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			// Systems that are off are skipped, so their condenser circuits keep their previous
			// entering points.
			foreach (RefrigerationCircuitIterationInformation system in balancePoints.Where(s => s.IsSystemOn)) {
				FluidStreamPoint mixedLeavingOld = null;
				QUANOTO.Platform.Fluid.FluidStreamPoint mixedLeavingNew = null;

				foreach (CompressorBase comp in compressors.Where(c => c.RefrigerantLeavingConnection.SystemID == system.SystemID)) {
					// The accumulators start null, and a CopyOf each compressor's leaving point is
					// folded in, giving one discharge stream per system in both the old and the
					// new fluid models.
					mixedLeavingOld = FluidStreamPoint.MixTwoFluidStreamPoints(mixedLeavingOld, comp.RefrigerantLeavingConnection.RefrigerationStreamPoint.CopyOf());

					mixedLeavingNew = QUANOTO.Platform.Fluid.FluidStreamPoint.MixTwoFluidStreamPoints(mixedLeavingNew, comp.RefrigerantLeavingConnection.RefrigerationStreamPointNew.CopyOf());
				}

				// The mixed mass flow is split evenly over this system's condenser circuits. For
				// example, 3000 lb/h over 2 circuits gives each circuit 1500 lb/h.
				var systemCircuits = CircuitCount(condensers, system.SystemID);

				foreach (IHeatExchangerRefrigerant cond in condensers) {
					foreach (HeatExchanger.RefrigerationCircuit circuit in cond.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
						// Condenser is the first point in the refrigeration streams because it leads a compressor.
						// When the compressor leaves, it has a leaving point with pressure and temperature.
						circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint
							= new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, mixedLeavingOld.MassFlowRatePoundsPerHour / systemCircuits,
								mixedLeavingOld.FluidName, mixedLeavingOld.MassConcentration,
								FluidPointInputOption.SaturatedVaporTemperature, mixedLeavingOld.Temperature, system.SaturatedCondensingTemperature);

						// The new-model point uses the saturation-temperature input, with the
						// system's saturated condensing temperature as the second state value.
						circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew 
							= new QUANOTO.Platform.Fluid.FluidStreamPoint(QUANOTO.Platform.Fluid.FluidStreamFlowInput.MassFlow, mixedLeavingNew.FlowRateMass_lbmHOUR / systemCircuits, mixedLeavingNew.Type, QUANOTO.Platform.Fluid.FluidStateInputs.TemperatureSaturation, mixedLeavingNew.Temperature_F, system.SaturatedCondensingTemperature);
					}
				}
			}
		}

		private static void UpdateEvaporatorConditions(IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors, IEnumerable<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers, List<RefrigerationCircuitIterationInformation> balancePoints) {
			// Only when an evaporator is a FinAndTubeRefrigerantHeatExchanger_Edt are the
			// new-model compressor flows summed and the new-model evaporator entering points
			// written.
			bool hasTertiary = evaporators.Any(e => e is FinAndTubeRefrigerantHeatExchanger_Edt);

			foreach (RefrigerationCircuitIterationInformation system in balancePoints.Where(s => s.IsSystemOn)) {
				//Get conditioned mixed condenser streams
				FluidStreamPoint mixedEnteringOld = null;
				QUANOTO.Platform.Fluid.FluidStreamPoint mixedLeavingNew = null;

				foreach (IHeatExchangerRefrigerant cond in condensers) {
					// Here condenser circuits are matched on the leaving connection's SystemID,
					// while the condenser update matched on the entering one.
					foreach (HeatExchanger.RefrigerationCircuit circuit in cond.RefrigerationCircuits.Where(c => c.RefrigerantLeavingConnection.SystemID == system.SystemID)) {
						
						//Should now be all set because the HXs were updated in the UpdateCondenserConditions method.
						mixedLeavingNew = QUANOTO.Platform.Fluid.FluidStreamPoint.MixTwoFluidStreamPoints(mixedLeavingNew, circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew.CopyOf());

						//Linking old to new after information is correct.
						circuit.RefrigerantLeavingConnection.SetOldFromNew();

						// SetOldFromNew runs before the old leaving point is read, so the
						// old-model mix reflects the new-model leaving state and not a stale one.
						mixedEnteringOld = FluidStreamPoint.MixTwoFluidStreamPoints(mixedEnteringOld, circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.CopyOf());
					}
				}

				// Calculate flow through evaporator
				double flow = 0;
				double flowNew = 0;
				double flowComp = 0;
				double flowNewComp = 0;
				double compMidPressure = 0.0;
				foreach (CompressorBase comp in compressors.Where(c => c.RefrigerantLeavingConnection.SystemID == system.SystemID)) {
					// flow totals the compressor suction (entering) mass flow, and flowComp totals
					// the discharge (leaving) flow. Their difference is what the economizer
					// carries.
					flow += comp.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
					flowComp += comp.RefrigerantLeavingConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
					if (hasTertiary) {
						flowNew += comp.RefrigerantEnteringConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR;
						flowNewComp += comp.RefrigerantLeavingConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR;
					}

					// compMidPressure is overwritten on each compressor, so it ends holding the
					// value from the last compressor of this system in enumeration order.
					if (comp is CompressorVaporOrWetInjection compVapor) {
						compMidPressure = compVapor.PressureInjection_psia;
					} else {
						compMidPressure = 0; // Value was previously null.  Changed compMidPressure to a double so doing this as a work around.  
					}
				}

				// Set the refrigerant leaving connection of the evaporator
				FluidStreamPoint evapLeaving = null;
				QUANOTO.Platform.Fluid.FluidStreamPoint evapLeavingNew = null;
				double economizerCapacity = 0;

				if (economizerHeatExchangers != null) {
					// The economizer refrigerant flow is the difference between the compressor
					// leaving flow and its entering flow. The new-style flows are summed only when a
					// tertiary evaporator is present; otherwise the old-style flows are used.
					var flDif = hasTertiary ? flowNewComp - flowNew : flowComp - flow;
					foreach (IHeatExchangerWaterToRefrigerant whx in economizerHeatExchangers) {
						foreach (HeatExchanger.RefrigerationCircuit refr in whx.RefrigerationCircuits) {
							if (refr.RefrigerantLeavingConnection.SystemID == system.SystemID) {
								// The economizer's refrigerant inlet is placed at the injection
								// pressure taken from the compressors above, carrying the flow
								// difference.
								refr.RefrigerantEnteringConnection.RefrigerationStreamPoint = new QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, flDif, mixedEnteringOld.FluidName, FluidPointInputOption.Pressure, compMidPressure, 0.1);
							}
						}
						// The mixed condenser liquid, reset to the suction flow, is fed through
						// the economizer's other side, and the performance is then calculated on
						// that stream.
						whx.WaterEntering = mixedEnteringOld.CopyOf();
						whx.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlow, flow);
						whx.CalculatePerformance(whx.OperatingMode);

						// Every economizer in the list adds its capacity, including ones with no
						// circuit on this system.
						economizerCapacity += whx.CapacityTotal_btuHR;
					}
					// The economizer duty is taken from the liquid as an enthalpy drop of capacity
					// divided by flow. For example, 60000 Btu/h over 3000 lb/h lowers the enthalpy
					// by 20 Btu/lb at the same pressure.
					FluidStreamPoint evapLeaving_A1 = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, flow,
						mixedEnteringOld.FluidName, FluidPointInputOption.Enthalpy, mixedEnteringOld.Pressure,
						mixedEnteringOld.Enthalpy - economizerCapacity / flow);

					QUANOTO.Platform.Fluid.FluidStreamPoint evapLeaving_A1New = new QUANOTO.Platform.Fluid.FluidStreamPoint(QUANOTO.Platform.Fluid.FluidStreamFlowInput.MassFlow,
						flow, mixedLeavingNew.Type, QUANOTO.Platform.Fluid.FluidStateInputs.Temperature_Pressure,
						mixedLeavingNew.Pressure_psia, mixedLeavingNew.Enthalpy_btuLBM - economizerCapacity / flow);
					evapLeaving = evapLeaving_A1.CopyOf();
					evapLeavingNew = evapLeaving_A1New.CopyOf();
				} else {
					// With no economizer list, the mixed condenser outlet passes to the
					// evaporators unchanged.
					evapLeaving = mixedEnteringOld.CopyOf();
					evapLeavingNew = mixedLeavingNew.CopyOf();
				}
				// The suction flow is divided evenly over this system's evaporator circuits.
				var systemCircuits = CircuitCount(evaporators, system.SystemID);

				foreach (IHeatExchangerRefrigerant evap in evaporators) {
					foreach (HeatExchanger.RefrigerationCircuit circuit in evap.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {

						// The enthalpy from the liquid line is kept, and only the state moves to
						// the saturated evaporating temperature, so the expansion into the
						// evaporator changes no enthalpy.
						circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow,
							flow / systemCircuits, evapLeaving.FluidName, evapLeaving.VolumetricConcentration,
							FluidPointInputOption.PressureTemperature, system.SaturatedEvaporatingTemperature, evapLeaving.Enthalpy);

						if (hasTertiary) {
							// The evaporating pressure is obtained from saturated liquid (quality
							// 0) at the saturated evaporating temperature. It is then paired with
							// the liquid-line enthalpy for the new-model inlet.
							QUANOTO.Platform.Fluid.FluidPoint evapLeavingPointNew 
								= new QUANOTO.Platform.Fluid.FluidPoint(evapLeavingNew.Type, QUANOTO.Platform.Fluid.FluidStateInputs.Temperature_Quality, system.SaturatedEvaporatingTemperature, 0);

							circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew = new QUANOTO.Platform.Fluid.FluidStreamPoint(QUANOTO.Platform.Fluid.FluidStreamFlowInput.MassFlow,
								flowNew / systemCircuits, evapLeavingNew.Type, QUANOTO.Platform.Fluid.FluidStateInputs.Temperature_Pressure, evapLeavingPointNew.Pressure_psia,
								evapLeavingNew.Enthalpy_btuLBM);
						}
					}
				}
			}
		}

		private static void CalculateConvergenceBasedOnMassFlow(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			// Off systems get zeroed convergence values and are marked converged, so they never
			// hold back IsEverythingBalanced.
			foreach (RefrigerationCircuitIterationInformation system in balancePoints) {
				if (!system.IsSystemOn) {
					system.EvaporatorConvergence = 0;
					system.CondenserConvergence = 0;
					system.EvaporatorConvergenceFraction = 0;
					system.CondenserConvergenceFraction = 0;
					system.IsConverged = true;
					continue;
				}
				// Calculate flow through compressor
				double flowComp = 0;
				double flowNewComp = 0;
				double totalComp = 0;
				double totalAbsorb = 0;
				double superheatComp = 0;
				int CompressorQty = 0;
				// Calculate flow through compressor
				foreach (CompressorBase comp in compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
					// flowComp is summed from the compressor MassFlow property, while the
					// evaporator flow below comes from the new-model entering points.
					flowComp += comp.MassFlow;
					flowNewComp += comp.RefrigerantLeavingConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR;
					// Compressor power is scaled by a fixed factor before being added to the
					// evaporator capacities in reheatCapacity.
					totalComp += comp.Power * 3.412141285851795d;
					superheatComp += comp.Superheat;
					CompressorQty += 1;
				}
				// This is the average compressor superheat. With no matching compressor it is 0/0,
				// which is NaN in double arithmetic.
				superheatComp = superheatComp / CompressorQty;

				// Calculate flow through evaporator
				double flow = 0;
				double evapApproachDegreesAboveSuperheat = 0;
				double totalCondensingCapacity = 0;
				int evapQty = 0;
				foreach (IHeatExchangerRefrigerant evap in evaporators) {

					foreach (HeatExchanger.RefrigerationCircuit circuit in evap.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
						flow += circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR;
						totalAbsorb += circuit.CapacityTotal;
						// A circuit's leaving superheat is its leaving temperature minus its
						// saturation temperature. These are averaged over all circuits of the
						// system below.
						evapApproachDegreesAboveSuperheat += circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew.Temperature_F - circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew.TemperatureSaturation_F;
						evapQty += 1;
					}
				}
				evapApproachDegreesAboveSuperheat = evapApproachDegreesAboveSuperheat / evapQty;

				// Calculate flow through condenser
				foreach (IHeatExchangerRefrigerant cond in condensers) {
					foreach (HeatExchanger.RefrigerationCircuit circuit in cond.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
						totalCondensingCapacity += circuit.CapacityTotal;
					}
				}

				// This compares the superheat the evaporators deliver, after the suction line
				// loss, with what the compressors expect. For example, 12 °F from the evaporators,
				// 10 °F at the compressors and a 1 °F loss give 3, which fails the 0.5 tolerance.
				double evapConvergence = evapApproachDegreesAboveSuperheat - superheatComp + system.SuctionLineLossDegreesF;
				double evapConvergenceFraction = evapConvergence / superheatComp;
				double convergenceMM = (flowComp - flow) / flow;
				double reheatCapacity = totalAbsorb + totalComp;
				// This compares condenser duty with the heat it must reject, which is the absorbed
				// capacity plus compressor heat. For example, 110000 against 90000 + 18000 gives
				// 2000, or a fraction of about 0.0185, which fails the 0.01 tolerance.
				double condConvergence = totalCondensingCapacity - reheatCapacity;
				double condConvergenceFraction = condConvergence / reheatCapacity;

				system.EvaporatorConvergence = evapConvergence;
				system.CondenserConvergence = condConvergence; 
				system.EvaporatorConvergenceFraction = evapConvergenceFraction;
				system.CondenserConvergenceFraction = condConvergenceFraction;

				double convergenceTolCondenser = 0.01;
				double convergenceTolEvap = 0.5;

				// The evaporator test is an absolute difference in degrees, while the condenser
				// test is a fraction of reheatCapacity. Both comparisons are strict.
				system.IsEvapConverged = Math.Abs(system.EvaporatorConvergence) < convergenceTolEvap;
				system.IsCondConverged = Math.Abs(system.CondenserConvergenceFraction) < convergenceTolCondenser;
				system.IsConverged = system.IsEvapConverged && system.IsCondConverged;
			}
		}

		/// <summary>
		/// This alternative check uses compressor capacity data only. Its evaporator values are
		/// fixed at 0, so convergence depends on the condenser fraction alone.
		/// </summary>
		private static void CalculateConvergenceBasedOnCapacities(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach (RefrigerationCircuitIterationInformation system in balancePoints) {
				if (!system.IsSystemOn) {
					system.EvaporatorConvergence = 0;
					system.CondenserConvergence = 0;
					system.EvaporatorConvergenceFraction = 0;
					system.CondenserConvergenceFraction = 0;
					system.IsConverged = true;
					continue;
				}
				// Calculate system capacity
				double totalEvapCapacity = 0;
				double totalRejectionCapacity = 0;

				foreach (CompressorBase comp in compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
					totalEvapCapacity += comp.Capacity;
					totalRejectionCapacity += comp.HeatOfRejection;
				}

				// Calculate condenser capacity
				double totalCondCapacity = 0;
				foreach (IHeatExchangerRefrigerant cond in condensers) {
					foreach (HeatExchanger.RefrigerationCircuit circuit in cond.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID)) {
						totalCondCapacity += circuit.CapacityTotal;
					}
				}

				system.EvaporatorConvergence = 0;
				// The sign is reversed from the mass-flow check: compressor heat of rejection
				// minus condenser capacity.
				system.CondenserConvergence = totalRejectionCapacity - totalCondCapacity;
				system.EvaporatorConvergenceFraction = 0;
				// Here the fraction is taken over the condenser capacity. For example, 101000
				// against 100000 gives exactly 0.01, which is not below the strict 0.01 tolerance.
				system.CondenserConvergenceFraction = (totalRejectionCapacity - totalCondCapacity) / totalCondCapacity;

				double convergenceTol = 0.01;
				if (Math.Abs(system.EvaporatorConvergenceFraction) < convergenceTol && Math.Abs(system.CondenserConvergenceFraction) < convergenceTol)
					system.IsConverged = true;
				else
					system.IsConverged = false;
			}
		}

		/// <summary>
		/// Check if balance points are converged
		/// </summary>
		private static bool IsEverythingBalanced(List<RefrigerationCircuitIterationInformation> balancePoints) {
			// All returns true for an empty list, and off systems were already set converged.
			return balancePoints.All(p => p.IsConverged);
		}
		internal static void CompressorsGetAndTag(FeatureString fs, List<CompressorBase> compressors, int compressorQuantity, string compressorModel,
			CompressorSpeed speeds, RefrigerationSystemID systemID, PerformanceDAO dao, OperatingCondition oc,
			double? modulationValue_Cooling = null, double? modulationValue_Heating = null) {

			double? modulationOrSpeed = null;
			// Full cooling uses the cooling modulation value, and the heating modes use the
			// heating value. Part cooling, part heating and electric heat leave it null, and any
			// other mode throws.
			switch (oc.OperatingMode) {
				case UnitOperationMode.IDUFullCooling:
					modulationOrSpeed = modulationValue_Cooling;
					break;
				case UnitOperationMode.IDUFullHeating:
				case UnitOperationMode.IDUHPHeating:
				case UnitOperationMode.IDUHPHeatPump:
					modulationOrSpeed = modulationValue_Heating;
					break;
				case UnitOperationMode.IDUPartCooling:
				case UnitOperationMode.IDUPartHeating:
				case UnitOperationMode.IDUElectricHeat:
					break;
				default:
					throw new PlatformException(fs, "Unknown operating mode for setting initial compressor speed.") { OperatingMode = oc.OperatingMode, ErrorCode = PlatformExceptionCode.EntityUnknown };
			}


			// Each call builds its own configuration with the mass-flow balance flag set and its
			// own CompressorManager.
			PerformanceConfiguration pConfig = new PerformanceConfiguration() { UseMassFlowRefrigerationPackageBalance = true };
			CompressorManager comp = new CompressorManager(fs, dao, pConfig);
			// compressorQuantity compressors of the same model and speed are created, appended to
			// the caller's list and tagged with the same system.
			for (int i = 0; i < compressorQuantity; ++i) {
				CompressorBase compTemp = comp.CreateCompressor(compressorModel, modulationOrSpeed);

				compressors.Add(compTemp);

				// Set the refrigeration system
				TagSystem(compTemp, systemID);
				// Speed tables are loaded only when speeds are given and the compressor is a
				// CompressorVaporOrWetInjection.
				if (speeds != null) {
					if (compTemp is CompressorVaporOrWetInjection triple) {
						triple.LoadCompressorSpeeds(speeds);
					}
				}
			}
		}

		/// <summary>
		/// Exchangers already in the list whose Name equals heatExchangerCode are reused. Each such
		/// exchanger must have the named circuit still tagged NormalID, which is then retagged, or
		/// a PlatformException is thrown. If none match, heatExchangerQuantity new exchangers are
		/// created, appended and tagged, and a missing circuit raises DataNullException.
		/// </summary>
		internal static void HeatExchangerRefrigerantToAirGetAndTag(FeatureString fs, List<IHeatExchangerAirToRefrigerant> heatExchangers, int heatExchangerQuantity,
			string heatExchangerModel, string heatExchangerCode, string heatExchangerCircuit,
			string desuperheaterModel, RefrigerationSystemID systemID, PerformanceDAO dao, string currentRecordID, PerformanceConfiguration pConfig, OperatingCondition oc) {
			// Use what we already have if possible

			List<IHeatExchangerAirToRefrigerant> heatExList = heatExchangers.Where(hx => hx.Name == heatExchangerCode).ToList();

			// If a coil configuration has already been created, use it.
			if (heatExList != null && heatExList.Count > 0) {
				// Set the refrigeration system
				foreach (IHeatExchangerAirToRefrigerant heatEx in heatExList) {
					if (heatEx.RefrigerationCircuits.Any(c => c.Name == heatExchangerCircuit)) {
						// A circuit still on NormalID counts as unassigned. Any other ID means
						// another call already claimed it for a system.
						if (heatEx.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit).RefrigerantEnteringConnection.SystemID == RefrigerationSystemID.NormalID) {
							TagSystem(heatEx.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit), systemID);
						} else {
							throw new PlatformException(fs, "The refrigeration circuit on heat exchanger " + heatExchangerCode + "/" + heatExchangerCircuit + " has already been assigned to a system. (ModelDXID: " + currentRecordID + ")");
						}
					} else {
						throw new PlatformException(fs, "The refrigeration circuit " + heatExchangerCircuit + " on heat exchanger " + heatExchangerCode + " does not exist. (ModelDXID: " + currentRecordID + ")");
					}
				}
			} else {
				// If no config is available, try to create from the database
				// Multiple copies (ie 2 compressors) can share a heat exchanger
				for (int i = 0; i < heatExchangerQuantity; ++i) {
					// The exchanger is created from the model, desuperheater and code, passing 1d
					// as the final argument.
					IHeatExchangerAirToRefrigerant heatExTemp = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fs, dao, heatExchangerModel, desuperheaterModel, heatExchangerCode, pConfig, oc, 1d);
					heatExchangers.Add(heatExTemp);

					HeatExchanger.RefrigerationCircuit circuit = heatExTemp.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit);
					if (circuit == null) {
						throw new Domain.Exceptions.DataNullException(fs, $"Could not find circuit {heatExchangerCircuit} in HX {heatExchangerModel}.");
					}

					// Set the refrigeration system
					TagSystem(circuit, systemID);
				}
			}
		}

		/// <summary>
		/// Retrieve and add reheat information
		/// </summary>
		private static void GetReheatHeatExchangers(FeatureString fs, PerformanceDAO dao, IRefrigerationPackageAirToSomething package) {
			// Reheat data is required only when a hot gas reheat option is set. Otherwise null
			// data simply means no reheat exchangers are added.
			ModelReheat data = dao.GetModelReheat(fs);
			if (fs.UnitOptions.Has_HGReheat || fs.UnitOptions.Has_ModulatingHotGasReheat) { ExceptionService.CheckDataIsAny(data, DataNullReheatCoilMessage, fs, PlatformExceptionCode.DataNull); }
			if (data != null) {
				// SystemNumbers is split on ';', and the exchanger count is shared by integer
				// division. For example, 3 exchangers over 2 systems gives 1 each, while 1 over 2
				// gives 0 and throws.
				string[] systems = data.SystemNumbers.Split(';');
				int reheatHeatExchangerQuantity = data.ReheatHeatExchangerQuantity / systems.Length;
				if (reheatHeatExchangerQuantity == 0) {
					throw new PlatformException(fs, $"The number of reheat refrigeration systems is greater than the specified reheat heat exchangers for reheat exchanger {data.ReheatHeatExchangerModel}.");
				}

				foreach (string systemID_string in systems) {
					// int.Parse throws a FormatException for any entry that is not an integer.
					int systemID = int.Parse(systemID_string);

					// Get different systems for reheat in case we ever decide to reheat from more than one place
					// NOTE: There is currently no out of the box option for a dx unit to have hot gas reheat off more than 1 system.
					if (systemID > 8) {
						// Only system numbers up to 8 get past this point to the cast to
						// RefrigerationSystemID.
						throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({systemID}) for reheat model {data.ReheatHeatExchangerModel}");
					}

					// Each system's reheat exchangers are named ReheatCoil# plus the system number
					// and use circuit "A".
					HeatExchangerReheatGetAndTag(fs, package.ReheatHeatExchangerList, reheatHeatExchangerQuantity,
						data, $"ReheatCoil#{systemID}", "A", (RefrigerationSystemID)systemID, dao);
				}
			}
		}

		/// <summary>
		/// Add reheat heat information if it doesn't already exist
		/// </summary>
		private static void HeatExchangerReheatGetAndTag(FeatureString fs, List<IHeatExchangerDxReheat> reheatHeatExchangers, int reheatHeatExchangerQuantity,
			ModelReheat data, string reheatHeatExchangerCode, string reheatHeatExchangerCircuit, RefrigerationSystemID systemID, PerformanceDAO dao) {
			// Use what we already have if possible
			var reheatHeatExchangerList = reheatHeatExchangers.Where(s => s.Name == reheatHeatExchangerCode).ToList();
			// Reuse follows the same rule as the air-side helper: a circuit still on NormalID is
			// retagged, otherwise an exception is thrown.
			if (reheatHeatExchangerList != null && reheatHeatExchangerList.Any()) {
				// Set the refrigeration system
				foreach (IHeatExchangerDxReheat heatEx in reheatHeatExchangerList) {
					if (heatEx.RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit).RefrigerantEnteringConnection.SystemID == RefrigerationSystemID.NormalID) {
						TagSystem(heatEx.RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit), systemID);
					} else {
						throw new PlatformException(fs, "The refrigeration circuit has already been assigned to a system.");
					}
				}
			} else {
				// Create separate HX's for systems that may or may not share a reheat HX.
				// Multiple copies (ie 2 compressors) can share a heat exchanger
				for (int i = 0; i < reheatHeatExchangerQuantity; ++i) {
					// Each created exchanger is renamed to the shared code so that a later call
					// with the same code finds and reuses it. Last() refers to the exchanger just
					// added.
					reheatHeatExchangers.Add(HeatExchangerManager.CreateReheatHeatExchanger(fs, dao, data));

					// Renaming so that we can better combine reheat coil systems that share a reheat coil HX
					reheatHeatExchangers.Last().Name = reheatHeatExchangerCode;

					// Set the refrigeration system
					TagSystem(reheatHeatExchangers.Last().RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit), systemID);
				}
			}
		}
	}
}
